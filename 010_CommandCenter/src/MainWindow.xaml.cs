// Left out of the build: its other members are built from src/Built/MainWindow.xaml.cs; InitMainboard(), left here, is the other version of the one built from src/Built/MainWindow.2.2.xaml.cs.
namespace CommandCenter {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management;
    using System.Reflection;
    using System.ServiceProcess;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using System.Windows.Interop;
    using CommandCenter.MB;
    using CommandCenter.Class;

    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window {
        /// <summary>
        /// 初始化主機板
        /// </summary>
        /// <returns></returns>
        public bool InitMainboard() {
            string strMBName = ""; //完整主機板名稱
            string strMBVersion = "";  //主機板版本號碼
            strMBName = Class_MSIWMIService.Type2_ProductName();
            strMBVersion = Class_MSIWMIService.Type2_Version();
            
            //無法抓到主機板版本代表使用1.0主機板
            strMBVersion = strMBVersion.Contains("A") ? "1.0" : strMBVersion;


            // This default stays in place when no board type matches, so InitResource then loads
            // the White skin.
            MOTHERBOARD_VARIABLE.mb_type = SPECIAL_MB_TYPE.Common;
            InitMainboard_type(MOTHERBOARD_VARIABLE.mb_type);
            Class_LogMessage.WriteLog("create Mainboard Type",false);


            //取得Cascades相關主機板Assembly依序為19 17 37 15
            var listMB = from t in Assembly.GetCallingAssembly().GetTypes()
                         where (t.FullName.Substring(24).StartsWith("MB_0017_7B09")||
                                t.FullName.Substring(24).StartsWith("MB_0019_7B55")||
                                t.FullName.Substring(24).StartsWith("MB_0015_7B22")||
                                t.FullName.Substring(24).StartsWith("MB_0037_7B55"))
                         select t;
            Class_LogMessage.WriteLog("Create Mainboard name",false);
            Object localObj = null;
            // The loop returns on the first matching board type, so only one board is ever set up,
            // and which one wins depends on the order GetTypes returns them.
            foreach (Type t in listMB) {
                Class_LogMessage.WriteLog(t.Name,false);
                localObj = this.GetInstance(t.FullName);
                Class_LogMessage.WriteLog("Create Mainboard ok",false);
                this.mb = (Mainboard)localObj;
                // Only the first character of the version is used as the revision, so "1.0" and
                // "1.x" both give 1, and it must be a digit or Convert.ToInt32 throws.
                this.mb.setMBID((int)Class_LogMessage.StringToInt(t.Name.Substring(2, 4)), Convert.ToInt32(strMBVersion.Substring(0, 1)));
                this.mb.getCPUCoreAndThreadNumber(ref this.CoreNo, ref this.ThreadNo);


                MOTHERBOARD_VARIABLE.csWMI_8F = Class_MSIWMIService.GetData8F("GSES");
                // A Gaming_Series board gets the Red skin in InitResource.
                MOTHERBOARD_VARIABLE.mb_type = MOTHERBOARD_VARIABLE.csWMI_8F.Contains("5/1") ? SPECIAL_MB_TYPE.Gaming_Series : SPECIAL_MB_TYPE.Common;

                int ioGameBoost_Stage = this.mb.Class_MSISMBService.ByteRead(0x3E, WM_CLOSE);
                int ioExtGameBoost_Stage = this.mb.Class_MSISMBService.ByteRead(0x32, WM_CLOSE);

                // X299 and X399 boards decide the stage from their chipset and board ID, ignoring
                // the two values read above.
                if (mb.SystemInfor(101, 0).Equals("X299")) {
                    if (mb.getMBID() == 0x7A90 || mb.getMBID() == 0x7A91 || mb.getMBID() == 0x7A92 || mb.getMBID() == 0x7A95)
                        MOTHERBOARD_VARIABLE.Gameboost_Stage = GameBoost_Stage.Stage_8;
                    else
                        MOTHERBOARD_VARIABLE.Gameboost_Stage = GameBoost_Stage.Stage_1;
                } else if (mb.SystemInfor(101, 0).Equals("X399")) {
                    MOTHERBOARD_VARIABLE.Gameboost_Stage = GameBoost_Stage.Stage_8;
                } else {
                    // Both 0 and 0xFF count as "not supported"; only readings from 1 to 0xFE
                    // select Stage_8.
                    if (ioGameBoost_Stage > 0 && ioGameBoost_Stage < 0xFF)
                        MOTHERBOARD_VARIABLE.Gameboost_Stage = GameBoost_Stage.Stage_8;
                    else if (ioExtGameBoost_Stage > 0 && ioExtGameBoost_Stage < 0xFF)
                        MOTHERBOARD_VARIABLE.Gameboost_Stage = GameBoost_Stage.Stage_8;
                    else if (mb.getMBID() == 0x7A54)
                        MOTHERBOARD_VARIABLE.Gameboost_Stage = GameBoost_Stage.Stage_8;
                    else
                        MOTHERBOARD_VARIABLE.Gameboost_Stage = GameBoost_Stage.Stage_1;
                }

                //for bug654 AMD不支援全選
                if (mb.SystemInfor(100, 0).Equals("AMD")) {
                    MOTHERBOARD_VARIABLE.bSmallFreqSelectAll = false;
                    MOTHERBOARD_VARIABLE.bMaxSmallFreqSelectAll = false;
                }


                if (MOTHERBOARD_VARIABLE.csWMI_8F.Contains("5/1") || MOTHERBOARD_VARIABLE.csWMI_8F.Contains("5/2"))
                    MOTHERBOARD_VARIABLE.GameBoost_Name = "GAME BOOST";
                else
                    MOTHERBOARD_VARIABLE.GameBoost_Name = "OC GENIE 4";


                //begin for OC Genie 4
                if (MOTHERBOARD_VARIABLE.csWMI_8F.Contains("5/5")) {
                    List<String> list = new List<String>();
                    Boolean bOCG4 = false;
                    this.mb.Class_MSIBIOSDataService.GetBIOSC(ref list, "Game Boost", "Overclocking", ref bOCG4, "", "", 1);
                    MOTHERBOARD_VARIABLE.GameBoost_Name = bOCG4 ? "GAME BOOST" : "OC GENIE 4";
                }
                Class_LogMessage.WriteLog(MOTHERBOARD_VARIABLE.csWMI_8F, false);
                //end for OG

                //toggle switch
                if (MOTHERBOARD_VARIABLE.Gameboost_Stage == GameBoost_Stage.Stage_1) {
                    string str0 = "";
                    MOTHERBOARD_VARIABLE.bOCGenieONOFF = (this.mb.getCMOSFunc((int)MOTHERBOARD_VARIABLE.E_Function.OCGenie, ref str0, true) > 0);
                } else
                {
                    string str0 = "";
					MOTHERBOARD_VARIABLE.bOCGenieONOFF = (this.mb.getCMOSFunc((int)MOTHERBOARD_VARIABLE.E_Function.GameBoost, ref str0, true) > 0);
                }
                //get CPU Fan and system Value
                this.mb.Class_PELRAVELSuperIOService.GetBIOSFanValue();
                Class_LogMessage.WriteLog("Mainboard get BIOS fan value", false);

                SetItemContent(this.mb);
                Class_LogMessage.WriteLog("Set Item Content", false);
                return true;
            }
           // No board type in the assembly matched.
           return false;

        }
    }
}
