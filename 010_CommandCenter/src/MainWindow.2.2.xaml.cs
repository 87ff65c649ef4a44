// Left out of the build: InitMainboard is built from src/Built/MainWindow.2.2.xaml.cs; the branches left here are those of boards with no class in MB/, which stay out (that file's header names them).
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
			#region <<< AMD AM3 ＞＞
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
			#endregion

			#region <<< FM2 AMD >>>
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
			#endregion

			#region <<< Intel 2011>>>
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
			#endregion
			#region <<< Intel LGA1150-1151 >>>
			else if (sName.IndexOf("7818") != -1)
			{//X87-GAMING-9-ACK / X87-AC17-PRO (MPOWER)
				sVersion = Class_MSIWMIService.Type2_Version();
				MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Gaming_MPower;
				InitMainboard_type();
				mb = new MB.Z87.MS7818(sName);
				Class_LogMessage.WriteLog("createMB-ok");
				mb.setMBID(7818, 1);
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
				mb.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, true);
				SetItemContent(mb);
				Class_LogMessage.WriteLog("createItem-ok");
				return true;
			}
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
			#endregion

			#region <<< Intel 2011-3 >>>
			#endregion
	}
}
