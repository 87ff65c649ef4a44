using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Management;
using System.ServiceProcess;
using System.Runtime.CompilerServices;
using CommandCenter;
using CommandCenter.MB;

using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Data.SQLite;
using CommandCenter;
using System.Windows.Threading;

namespace CommandCenter
{
	/// <summary>
	/// MainWindow.xaml 的互動邏輯
	/// </summary>
	public partial class MainWindow : Window
	{
		#region <<<
		/// <summary>
		/// Picks a board profile from the firmware product name and revision, sets the board type
		/// and fan mode, reads CPU core and thread counts, and fills the on-screen items. Returns
		/// true once a profile is built, and false when no model number in the name is known.
		/// </summary>
		public bool InitMainboard()
		{


			String sName = "";
			String sVersion = "";
			// The product name must not be null, because every branch below calls IndexOf on it.
			// An empty name matches no model number and falls through to return false.
			sName = Class_MSIWMIService.Type2_ProductName();


			// The type is reset to Common before any match, so a type left from an earlier call
			// cannot carry over. InitMainboard_type runs right away so that a branch which never
			// changes the type still starts from the Common setup.
			MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Common;
			InitMainboard_type();
			Class_LogMessage.WriteLog("createType-ok");

			#region <<< AMD AM3+ >>>
			// Models are matched by substring, and the first branch that matches wins. A name that
			// holds two known numbers is handled by whichever branch comes earlier in this chain,
			// so moving a branch can change which profile a board gets.
			if (sName.IndexOf("7693") != -1)
			{//B85 > AM3+
				// Only the revision picks between the two profiles here. A revision that holds
				// "5." gets the _5 profile, and every other revision gets _4.
				sVersion = Class_MSIWMIService.Type2_Version();//Type2的ㄧ些主機板會用到

				if (sVersion.IndexOf("5.") != -1)
				{
					mb = new MB.AMD.AM3.MS7693_5(sName);
					Class_LogMessage.WriteLog("createMB-ok");

					mb.setMBID(7693, 5);
				}
				else
				{//3.X只相客於7693_4，因此合併為7693_4(Ex.B85-G43-GAMING 3看同7693.JPG)
					// The type is set before InitMainboard_type is called again so that the setup
					// sees Gaming_Series. Setting it after the call would leave the Common setup
					// from the start of the method in place.
					MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
					InitMainboard_type();
					mb = new MB.AMD.AM3.MS7693_4(sName);
					Class_LogMessage.WriteLog("createMB-ok");

					mb.setMBID(7693, 4);
				}

				// CoreNo and ThreadNo are filled by reference before SetItemContent, because the
				// items built from the profile can use those counts.
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			#endregion

			#region <<< AMD AM3 ＞＞

#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7893") != -1)
			{//B85 GAMING M3 > AM3
				sVersion = Class_MSIWMIService.Type2_Version();//Type2的ㄧ些主機板會用到
				// This branch is Gaming_Series regardless of revision. The type is assigned first
				// and then applied by InitMainboard_type.
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				mb = new MB.AMD.AM3.MS7893(sName);
				Class_LogMessage.WriteLog("createMB-ok");

				mb.setMBID(7893, 1);

				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			else if (sName.IndexOf("7974") != -1)
			{//B85M-G42 > AM3
				sVersion = Class_MSIWMIService.Type2_Version();//Type2的ㄧ些主機板會用到
				InitMainboard_type();
				mb = new MB.AMD.AM3.MS7974(sName);
				Class_LogMessage.WriteLog("createMB-ok");

				mb.setMBID(7974, 1);

				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7992") != -1)
			{//B85M-P30 > AM3
				sVersion = Class_MSIWMIService.Type2_Version();//Type2的ㄧ些主機板會用到
				InitMainboard_type();
				mb = new MB.AMD.AM3.MS7992(sName);
				Class_LogMessage.WriteLog("createMB-ok");

				mb.setMBID(7992, 1);

				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			#endregion

			#region <<< FM2 AMD >>>
			else if (sName.IndexOf("7793") != -1)
			{//FM2 A88X G45
				sVersion = Class_MSIWMIService.Type2_Version();//Type2的ㄧ些主機板會用到
				// Revisions are tested with IndexOf in a fixed order, and the first digit found
				// wins. Revision "3.0" takes the _3 profile and "2.1" takes _2. Anything without
				// "3." or "2." falls back to the base MS7793 profile with ID 7793, 1.
				if (sVersion.IndexOf("3.") != -1)
				{
					mb = new MB.AMD.FM2.MS7793_3(sName);
					Class_LogMessage.WriteLog("createMB-ok");

					mb.setMBID(7793, 3);
				}
				else if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.AMD.FM2.MS7793_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");

					mb.setMBID(7793, 2);
				}
				else
				{
					mb = new MB.AMD.FM2.MS7793_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");

					mb.setMBID(7793, 1);
				}

				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7792") != -1)
			{//FM2 A58ML-20 > FM2
				sVersion = Class_MSIWMIService.Type2_Version();//Type2的ㄧ些主機板會用到

				mb = new MB.AMD.FM2.MS7792(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7792, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7721") != -1)
			{//FM2 A58ML-20 > FM2
				sVersion = Class_MSIWMIService.Type2_Version();//Type2的ㄧ些主機板會用到
				// The tests run from "9." down to "2.", and the first substring found decides the
				// profile. Revision "6.0" gives MS7721_6 with ID 7721, 6. A revision that holds
				// none of these falls to the base profile with revision 1.
				if (sVersion.IndexOf("9.") != -1)
				{
					mb = new MB.AMD.FM2.MS7721_7(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 9);
				}
				else if (sVersion.IndexOf("8.") != -1)
				{
					mb = new MB.AMD.FM2.MS7721_7(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 8);
				}
				else if (sVersion.IndexOf("7.") != -1)
				{
					mb = new MB.AMD.FM2.MS7721_7(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 7);
				}
				else if (sVersion.IndexOf("6.") != -1)
				{
					mb = new MB.AMD.FM2.MS7721_5(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 6);
				}
				else if (sVersion.IndexOf("5.") != -1)
				{
					mb = new MB.AMD.FM2.MS7721_5(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 5);
				}
				else if (sVersion.IndexOf("4.") != -1)
				{
					mb = new MB.AMD.FM2.MS7721_5(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 4);
				}
				else if (sVersion.IndexOf("3.") != -1)
				{
					mb = new MB.AMD.FM2.MS7721_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 3);
				}
				else if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.AMD.FM2.MS7721_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 2);
				}
				else
				{
					mb = new MB.AMD.FM2.MS7721(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7721, 1);
				}

				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7891") != -1)
			{//FM2 > FM2+
				mb = new MB.AMD.FM2.MS7891(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7891, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7895") != -1)
			{//FM2 > FM2+
				mb = new MB.AMD.FM2.MS7895(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7895, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7900") != -1)
			{//FM2 > FM2+ 20150710
				// This is Gaming_Series for every revision. The revision is not read here, so only
				// the product name decides the profile.
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				mb = new MB.AMD.FM2.MS7900(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7900, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7903") != -1)
			{//FM2
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				mb = new MB.AMD.FM2.MS7903(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7903, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			else if (sName.IndexOf("7913") != -1)
			{//FM2
				mb = new MB.AMD.FM2.MS7913(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7913, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7969") != -1)
			{//AM1 FM2 MicroATX
				mb = new MB.AMD.FM2.MS7969(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7969, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}

#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7A83") != -1)
			{//AM1 FM2 MicroATX
				mb = new MB.AMD.FM2.MS7A83(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				// The ID is the hexadecimal model number read as a number: 0x7A83 = 7*4096 +
				// 10*256 + 8*16 + 3 = 31363. The model number contains a letter, so it cannot be
				// written as a decimal literal the way the other IDs are.
				mb.setMBID(31363, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			#endregion

			#region <<< Intel 2011>>>
#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7735") != -1)
			{//X79
				mb = new MB.X79.MS7735(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7735, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			else if (sName.IndexOf("7736") != -1)
			{//X79
				mb = new MB.X79.MS7736(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7736, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7737") != -1)
			{//X79
				mb = new MB.X79.MS7737(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7737, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7738") != -1)
			{//X79
				mb = new MB.X79.MS7738(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7738, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7760") != -1)
			{//X79
				sVersion = Class_MSIWMIService.Type2_Version();
				if (sVersion.IndexOf("3.") != -1)
				{
					mb = new MB.X79.MS7760(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7760, 3);
				}
				else if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.X79.MS7760(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7760, 2);
				}
				else
				{
					mb = new MB.X79.MS7760(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7760, 1);
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7790") != -1)
			{//X79J
				sVersion = Class_MSIWMIService.Type2_Version();
				mb = new MB.X79.MS7790_2(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7790, 2);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			#endregion

			#region <<< Intel H81 >>>
			else if (sName.IndexOf("7799") != -1)
			{//H81-Plus > legacy
				sVersion = Class_MSIWMIService.Type2_Version();
				// Only a revision that holds "2." builds a profile in this branch.
				if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.H81.MS7799_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7799, 2);
				}
				else
				{
					return false;
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			#endregion

			#region <<< Intel LGA1150-1151 >>>
			else if (sName.IndexOf("7811") != -1)
			{//X87 MPOWER
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
				InitMainboard_type();
				mb = new MB.Z87.MS7811(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7811, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7815") != -1)
			{//X87
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
				InitMainboard_type();
				mb = new MB.Z87.MS7815(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7815, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7816") != -1)
			{//X87-Plus
				sVersion = Class_MSIWMIService.Type2_Version();
				if (sVersion.IndexOf("2.") != -1)
				{
					MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
					InitMainboard_type();
					// A name holding Z9, H9 or B9 selects the Z97 profile and four-point smart fan
					// control. Other names keep the Z87 profile, and the fan flag is not touched
					// for them.
					if (sName.IndexOf("Z9") != -1
					|| sName.IndexOf("H9") != -1
					|| sName.IndexOf("B9") != -1)
					{
						// The fan flag is only ever set to true in this method and nothing here
						// clears it, so it must be set before the profile is used.
						MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
						mb = new MB.Z97.MS7816_2(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					else
					{
						mb = new MB.Z87.MS7816_2(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					// Both profile classes for this revision share the same ID, 7816, 2. The ID
					// tracks the model and revision, not the chipset class that was chosen.
					mb.setMBID(7816, 2);
				}
				else
				{
					if (sName.IndexOf("Z9") != -1
					|| sName.IndexOf("H9") != -1
					|| sName.IndexOf("B9") != -1)
					{
						MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
						mb = new MB.Z97.MS7816(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					else
					{
						mb = new MB.Z87.MS7816(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					mb.setMBID(7816, 1);
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7817") != -1)
			{//H81
				sVersion = Class_MSIWMIService.Type2_Version();
				// The tests run from "8." downward. There is no "5." test, so revision "5.0"
				// reaches the base MS7817 profile with ID 7817, 1.
				if (sVersion.IndexOf("8.") != -1)
				{
					mb = new MB.H81.MS7817_8(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7817, 8);
				}
				else if (sVersion.IndexOf("7.") != -1)
				{
					mb = new MB.H81.MS7817_6(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7817, 7);
				}
				else if (sVersion.IndexOf("6.") != -1)
				{
					mb = new MB.H81.MS7817_6(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7817, 6);
				}
				else if (sVersion.IndexOf("4.") != -1)
				{
					mb = new MB.H81.MS7817_4(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7817, 4);
				}
				else if (sVersion.IndexOf("3.") != -1)
				{
					mb = new MB.H81.MS7817_3(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7817, 3);
				}
				else if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.H81.MS7817_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7817, 2);
				}
				else
				{
					mb = new MB.H81.MS7817(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7817, 1);
				}
#if BOARD_CLASS_MISSING
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7818") != -1)
			{//X87-GAMING-9-ACK / X87-AC17-PRO (MPOWER)
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
				InitMainboard_type();
				mb = new MB.Z87.MS7818(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7818, 1);
#endif
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7820") != -1)
			{//B85-G41 > 1150 B85 iRST
				sVersion = Class_MSIWMIService.Type2_Version();
				mb = new MB.B85.MS7820(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7820, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7821") != -1)
			{//X87-Gxx (GAMING)
				sVersion = Class_MSIWMIService.Type2_Version();
				if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.Z87.MS7821_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7821, 2);
				}
				else
				{
					MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
					InitMainboard_type();
					if (sName.IndexOf("Z9") != -1
					|| sName.IndexOf("H9") != -1
					|| sName.IndexOf("B9") != -1)
					{
						MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
						mb = new MB.Z97.MS7821(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					else
					{
						mb = new MB.Z87.MS7821(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}

					mb.setMBID(7821, 1);

				}

				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7823") != -1)
			{//X87-GxxQ (GAMING)
				sVersion = Class_MSIWMIService.Type2_Version();
				// Revision "3." and revision "8." both use the MS7823_3 profile and report
				// revision 3.
				if (sVersion.IndexOf("3.") != -1
					|| sVersion.IndexOf("8.") != -1)
				{
					// Only the revision 3/8 and revision 2 profiles switch to Gaming_Series. Every
					// other revision keeps the Common type set at the start of the method.
					MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
					InitMainboard_type();
					mb = new MB.B85.MS7823_3(sName);
					mb.setMBID(7823, 3);
				}
				else if (sVersion.IndexOf("2.") != -1)
				{
					MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
					InitMainboard_type();
					mb = new MB.B85.MS7823_3(sName);
					mb.setMBID(7823, 2);
				}
				else
				{
					mb = new MB.Z87.MS7823(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7823, 1);
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7830") != -1)
			{//Q87M-E53G (Q87EG)
				sVersion = Class_MSIWMIService.Type2_Version();
				// Revision "2." uses the Q87 profile. Every other revision uses the B85 profile,
				// and both report model 7830.
				if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.Q87.MS7830_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7830, 2);
				}
				else
				{
					mb = new MB.B85.MS7830(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7830, 1);
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7897") != -1)
			{//B85M-E45/B85M-E46 > LGA1150-1151 M-ATX 
				mb = new MB.B85.MS7897(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7897, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7A01") != -1)
			{//7A01-PRO (B85 MicroATX)
				mb = new MB.B85.MS7A01(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				// 0x7A01 = 7*4096 + 10*256 + 1 = 31233. This is the same hexadecimal-to-number
				// rule used for 7A83.
				mb.setMBID(31233, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7845") != -1)
			{//Z87-MPOWER MAX
				// The type is applied before the revision is read and before the chipset check.
				// The Z9/H9/B9 test then only chooses between the Z97 and Z87 classes and decides
				// whether the fan flag is set.
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				sVersion = Class_MSIWMIService.Type2_Version();
				if (sName.IndexOf("Z9") != -1
					|| sName.IndexOf("H9") != -1
					|| sName.IndexOf("B9") != -1)
				{
					MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
					mb = new MB.Z97.MS7845(sName);
					Class_LogMessage.WriteLog("createMB-ok");
				}
				else
				{
					mb = new MB.Z87.MS7845(sName);
					Class_LogMessage.WriteLog("createMB-ok");
				}
				mb.setMBID(7845, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7846") != -1)
			{
				sVersion = Class_MSIWMIService.Type2_Version();
				if (sVersion.IndexOf("5.") != -1)
				{
					mb = new MB.H81.MS7846_5(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7846, 5);
				}
				else if (sVersion.IndexOf("4.") != -1)
				{
					mb = new MB.H81.MS7846_4(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7846, 4);
				}
				else if (sVersion.IndexOf("3.") != -1)
				{
					// Only revision 3 of this model checks the name for Z9, H9 or B9. Revisions 5,
					// 4 and 2, and the base revision, always use H81 profiles and leave the fan
					// flag unchanged.
					if (sName.IndexOf("Z9") != -1
					|| sName.IndexOf("H9") != -1
					|| sName.IndexOf("B9") != -1)
					{
						MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
						mb = new MB.H81.MS7846_3(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					else
					{
						mb = new MB.H81.MS7846_3(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					mb.setMBID(7846, 3);
				}
				else if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.H81.MS7846(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7846, 2);
				}
				else
				{
					mb = new MB.H81.MS7846(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7846, 1);
				}

				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7850") != -1)
			{//X87-xxP (XPower/GAMING7口Wifi)(Force>>XPower)
				sVersion = Class_MSIWMIService.Type2_Version();
				// Revision "2." always takes the Z87 _2 profile and never checks the chipset in
				// the name. Other revisions choose H97 or Z87 from the name.
				if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.Z87.MS7850_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7850, 2);
				}
				else
				{
					if (sName.IndexOf("Z9") != -1
					|| sName.IndexOf("H9") != -1
					|| sName.IndexOf("B9") != -1)
					{
						MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
						mb = new MB.H97.MS7850(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					else
					{
						mb = new MB.Z87.MS7850(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					mb.setMBID(7850, 1);
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7851") != -1)
			{//H81 (iRST)
				sVersion = Class_MSIWMIService.Type2_Version();
				if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.H81.MS7851_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7851, 2);
				}
				else
				{
					if (sName.IndexOf("Z9") != -1
					|| sName.IndexOf("H9") != -1
					|| sName.IndexOf("B9") != -1)
					{
						MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
						mb = new MB.Z87.MS7851(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					else
					{
						mb = new MB.Z87.MS7851(sName);
						Class_LogMessage.WriteLog("createMB-ok");
					}
					mb.setMBID(7851, 1);
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}

			else if (sName.IndexOf("7866") != -1)
			{//Z87 G43 
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				mb = new MB.Z87.MS7866(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7866, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7887") != -1)
			{//Z87 G45
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				mb = new MB.Z87.MS7887(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7887, 1);
#if BOARD_CLASS_MISSING
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7888") != -1)
			{//Z97-xx/MPOWER
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
				InitMainboard_type();
				// This board always uses four-point fan control, so the name is not checked for
				// Z9, H9 or B9.
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7888(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7888, 1);
#endif
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7896") != -1)
			{//H97-Gxx
				sVersion = Class_MSIWMIService.Type2_Version();
				// The fan flag is set without calling InitMainboard_type, so the type stays Common
				// from the start of the method.
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7896(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7896, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7914") != -1)
			{//Z97-G55_SLI / Z97-G55
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7914(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7914, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7915") != -1)
			{//Z97-G43
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7915(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7915, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7916") != -1)
			{//Z97-G45/Z97-G45 WS
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7916(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7916, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			else if (sName.IndexOf("7917") != -1)
			{//Z97-G55
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.Z97.MS7917_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7917, 2);
				}
				else
				{
					mb = new MB.Z97.MS7917(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7917, 1);
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7918") != -1)
			{//Z97-G45
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7918(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7918, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7919") != -1)
			{//Z97-G43
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7919(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7919, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			else if (sName.IndexOf("7920") != -1)
			{//Z97-G43/Z97-G43 WS
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7920(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7920, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7921") != -1)
			{//Z97-G66
				sVersion = Class_MSIWMIService.Type2_Version();
				// The type is set explicitly to Common even though the start of the method already
				// reset it. InitMainboard_type is then run again with that same value.
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Common;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7921(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7921, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			else if (sName.IndexOf("7922") != -1)
			{//Z97-S01
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Common;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.Z97.MS7922(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7922, 2);
				}
				else
				{
					mb = new MB.Z97.MS7922(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7922, 1);
				}
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7923") != -1)
			{//Z97-Z
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7923(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7923, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7924") != -1)
			{//H97
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.H97.MS7924(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7924, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7926") != -1)
			{//Z97-SLI PLUS
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7926(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7926, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#if BOARD_CLASS_MISSING
			else if (sName.IndexOf("7930") != -1)
			{//Z97-A
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Common;
				InitMainboard_type();
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb = new MB.Z97.MS7930(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7930, 1);
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
#endif
			#endregion

			#region <<< Intel 2011-3 >>>
			else if (sName.IndexOf("7881") != -1)
			{//X99-MPOWER > 2011-3
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
				InitMainboard_type();
				// The type is applied before the revision split, so both X99 profiles for this
				// model run with Gaming_MPower.
				if (sVersion.IndexOf("2.") != -1)
				{
					mb = new MB.X99.MS7881_2(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7881, 2);
				}
				else
				{
					mb = new MB.X99.MS7881(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7881, 1);
				}
				// On this chipset the fan flag is set after the profile is built and before the
				// core count and item fill. It must stay ahead of SetItemContent.
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7882") != -1)
			{//X99-Gxx > 2011-3
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				mb = new MB.X99.MS7882(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7882, 1);
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7883") != -1)
			{//X99-SLI PLUS
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
				InitMainboard_type();
				mb = new MB.X99.MS7883(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7883, 1);
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			else if (sName.IndexOf("7885") != -1)
			{/*X99-G43/X99A SLI PLUS/X99A GD65 GAMING/X99A GAMING PRO CARBON/X99 SLI PLUS/MPOWER MAX*/
				sVersion = Class_MSIWMIService.Type2_Version();
				// Each revision here carries its own board type. Revision "4." is Gaming_MPower
				// and "3." is Gaming_Series. Revision "5." and the base revision keep Common.
				if (sVersion.IndexOf("5.") != -1)
				{
					mb = new MB.X99.MS7885_5(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7885, 5);
				}
				else if (sVersion.IndexOf("4.") != -1)
				{
					MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
					InitMainboard_type();
					mb = new MB.X99.MS7885_4(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7885, 4);
				}
				else if (sVersion.IndexOf("3.") != -1)
				{
					MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_Series;
					InitMainboard_type();
					mb = new MB.X99.MS7885_3(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7885, 3);
				}
				else
				{
					mb = new MB.X99.MS7885_3(sName);
					Class_LogMessage.WriteLog("createMB-ok");
					mb.setMBID(7885, 1);
				}
				MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points = true;
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
			#endregion

			// No known model number was found in the product name. No profile is built, mb keeps
			// whatever value it had, and no items are filled.
			return false;
		}
		#endregion
	}
}
