/*
 * Builds the window's layered canvas in code and holds handlers that refresh page icons and the
 * apply button after numeric edits, reset fan curves to preset points, and clear fan sample data.
 * It also declares helper types. A nested restorer waits for a set of background services,
 * restarts the window's frequency and fan timers, and then reloads saved CPU, DRAM, GPU, voltage
 * and fan settings from files, marking each one in the INI SLEEP section. Each voltage-discount
 * class binds one voltage string to the window, so GetVoltageDiscount can be called through a
 * one-argument delegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Data.SQLite;
using System.Threading;
using System.Windows.Automation;
using Microsoft.Win32.SafeHandles;
using System.Management;
using System.IO.Pipes;
using System.Text;
using System.Windows.Interop;
using CommandCenter.Class;
using VersionApp;
using Rectangle = System.Windows.Shapes.Rectangle;
using System.Windows.Threading;
using CommandCenter.Common;
using CommandCenter.Toolkit;
using System.Windows.Media.TextFormatting;
using System.Data.Common;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>

    //事件觸發時傳遞訊息

    public partial class MainWindow : Window
    {

        #region Layout
        private void InitializeLayout()
        {
            // Handlers are attached before any visual exists. AP_Update runs when the window's
            // Loaded event fires, after this method has built the tree below.
            SizeChanged += Window_SizeChanged;
            StateChanged += TransparentWindow_StateChanged;
            Loaded += AP_Update;

            BG_grid = new Grid();
            BG = new Canvas();
            Image_Top = new Image();
            Rect_Center = new Rectangle();
            Image_BottomU = new Image();
            thumbTopMove = new Thumb();
            // Both thumbs share one PreviewMouseLeftButtonDown handler, so that handler serves
            // drags started from either the top or the bottom strip.
            thumbTopMove.PreviewMouseLeftButtonDown += thumb_PreviewMouseLeftButtonDown;
            thumbBottomMove = new Thumb();
            thumbBottomMove.PreviewMouseLeftButtonDown += thumb_PreviewMouseLeftButtonDown;
            Image_Hidden = new Image();

            // The order of Canvas children sets the z-order, since later children draw on top.
            // Image_Hidden is therefore topmost, and the two thumbs sit above the three background
            // parts.
            BG.Children.Add(Image_Top);
            BG.Children.Add(Rect_Center);
            BG.Children.Add(Image_BottomU);
            BG.Children.Add(thumbTopMove);
            BG.Children.Add(thumbBottomMove);
            BG.Children.Add(Image_Hidden);
            BG_grid.Children.Add(BG);
            // Setting Content replaces whatever the window held before with BG_grid, so this tree
            // becomes the entire visual root.
            Content = BG_grid;
        }
        #endregion

        #region UI一般外觀 API 如反灰選項   ==> apply action UI.Visible update
        private object api()
        {
            // The page jump runs only while the base-clock box has text-edit focus. The lookup
            // needs TagPage.CPU1 to be in l_CurrentPage, and it sets CurrentPage to that entry.
            if (scrollnumber_Baseclk.GetFocusTextEdit)
            {
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.CPU1)];

                #region UI 更新 ==> 更新藍綠紅卡片UI變化
                // The SizeChanged flag picks the icon routine: ChangePageIcon when the flag is
                // set, and the expansion variant when it is not.
                if (bPressStatus[(int)MainWindowItem.SizeChanged])
                {
                    ChangePageIcon(CurrentPage);
                }
                else
                {
                    ChangePageIconForExpansion(CurrentPage);
                }
                #endregion

                // Scrolls the page strip so the CPU1 page is in view. Each page offset is half the
                // canvas width. For example, with CPU1 at index 2 and a 1000-wide canvas, Left =
                // -2 * 500 = -1000.
                Canvas.SetLeft(wrapPanel_MainPages, -(l_CurrentPage.IndexOf(TagPage.CPU1)) * (canvas_MainPage.ActualWidth / 2));
            }

            // Whether or not focus was present, the apply button follows the edit control's
            // EnableApplyBtn flag. When the flag is false, the button is disabled.
            bChangeRatioBlck = scrollnumber_Baseclk.EnableApplyBtn;
            apply_combine.SetApply_Disable(!bChangeRatioBlck ? true : false);

            return null;
        }

        /// <summary>
        /// Same flow as api, but it is driven by the ratio control instead of the base-clock
        /// control. Both methods write the shared bChangeRatioBlck flag, so the last one called
        /// decides the apply button's state.
        /// </summary>
        private object apj()
        {
            if (scrollnumber_Ratio.GetFocusTextEdit)
            {
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.CPU1)];

                #region UI 更新 ==> 更新藍綠紅卡片UI變化
                if (bPressStatus[(int)MainWindowItem.SizeChanged])
                {
                    ChangePageIcon(CurrentPage);
                }
                else
                {
                    ChangePageIconForExpansion(CurrentPage);
                }
                #endregion

                Canvas.SetLeft(wrapPanel_MainPages, -(l_CurrentPage.IndexOf(TagPage.CPU1)) * (canvas_MainPage.ActualWidth / 2));
            }

            bChangeRatioBlck = scrollnumber_Ratio.EnableApplyBtn;
            apply_combine.SetApply_Disable(!bChangeRatioBlck ? true : false);

            return null;
        }

        private void apl()
        {
            // The four-point layout places curve points at 40, 50, 70 and 80 from the stored min,
            // min-2, max-2 and max values. Otherwise only two points are set, at 40 and 70.
            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
            {
                sSmartFanControl.SetPositionForMinValue(40, FanMinSpeedValue, "CPU", false, false);
                sSmartFanControl.SetPositionForMin_2Value(50, FansMinSpeedValue, "CPU", false, false);
                sSmartFanControl.SetPositionForMax_2Value(70, FansMaxSpeedValue, "CPU", false, false);
                sSmartFanControl.SetPositionForMaxValue(80, FanMaxSpeedValue, "CPU", false, false);
            }
            else
            {
                sSmartFanControl.SetPositionForMinValue(40, FanMinSpeedValue, "CPU", false, false);
                sSmartFanControl.SetPositionForMaxValue(70, FanMaxSpeedValue, "CPU", false, false);
            }
            
            // Marks that a canvas move happened and forces fan 1 out of manual mode. The visible
            // mode switch and button update follow only when fan 1 is the selected fan.
            bPressStatus[(int)MainWindowItem.MouseMoveActionInCanvas] = true;
            bPressStatus[(int)MainWindowItem.Smart_ManualMode] = false;
            if (SelectCPUFan == 1)
            {
                SwitchSmatFanManualMode(bPressStatus[(int)MainWindowItem.Smart_ManualMode]);
                SetUIBtnStatus((int)MainWindowItem.Open_Advacend_Fan, 1);
            }
        }
        /// <summary>
        /// Mirror of apl for the second fan. It uses the sSmartFanControl2 curve, the *2 speed
        /// values and Smart_ManualMode2, and it updates the UI only when SelectCPUFan is 2.
        /// </summary>
        private void apm()
        {
            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
            {
                sSmartFanControl2.SetPositionForMinValue(40, FanMinSpeedValue2, "CPU", false, false);
                sSmartFanControl2.SetPositionForMin_2Value(50, FansMinSpeedValue2, "CPU", false, false);
                sSmartFanControl2.SetPositionForMax_2Value(70, FansMaxSpeedValue2, "CPU", false, false);
                sSmartFanControl2.SetPositionForMaxValue(80, FanMaxSpeedValue2, "CPU", false, false);
            }
            else
            {
                sSmartFanControl2.SetPositionForMinValue(40, FanMinSpeedValue2, "CPU", false, false);
                sSmartFanControl2.SetPositionForMaxValue(70, FanMaxSpeedValue2, "CPU", false, false);
            }
            bPressStatus[(int)MainWindowItem.MouseMoveActionInCanvas] = true;
            bPressStatus[(int)MainWindowItem.Smart_ManualMode2] = false;
            if (SelectCPUFan == 2)
            {
                SwitchSmatFanManualMode(bPressStatus[(int)MainWindowItem.Smart_ManualMode2]);
                SetUIBtnStatus((int)MainWindowItem.Open_Advacend_Fan, 1);
            }
        }
        private object apo()
        {
            bSmartFan1Move = true;
            // SmartFanMove is raised only when fan 1 is not in manual mode, while bSmartFan1Move
            // is always set.
            if (!bPressStatus[(int)MainWindowItem.Smart_ManualMode]) SmartFanMove = true;
            // Removes entries from the end back to index 0, so no element has to shift. An empty
            // list skips the loop.
            for (int i = cpufan_data.Count - 1; i >= 0; i--)
                cpufan_data.RemoveAt(i);
            return null;
        }
        /// <summary>
        /// Second-fan twin of apo. It sets the fan-2 move flags and empties cpufan2_data.
        /// </summary>
        private object app()
        {
            bSmartFan2Move = true;
            if (!bPressStatus[(int)MainWindowItem.Smart_ManualMode2]) SmartFanMove2 = true;
            for (int i = cpufan2_data.Count - 1; i >= 0; i--)
                cpufan2_data.RemoveAt(i);
            return null;
        }

        #endregion

        #region RAMDisk Tab
     
        /// <summary>
        /// Groups four text fields that describe one RAM disk: name, drive letter, format and size,
        /// each held as a string.
        /// </summary>
        private struct RAMDiskInfo
        {
            public string sDiskName;
            public string sDiskLetter;
            public string sDiskFormat;
            public string sDiskSize;
        }
        #endregion

        #region CallAPI 事件
        /// <summary>
        /// Two 32-bit integer coordinates in sequential order, matching the layout of the Win32
        /// POINT structure.
        /// </summary>
        private struct PointAPI
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Pack = 1 lays out the fields with no padding: a 4-byte count, an 8-byte LUID and a
        /// 4-byte attribute, 16 bytes in total in declared order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }

        #endregion
        /// <summary>
        /// Callers must set read_INI and _this before calling RestoreSettings, because the method
        /// dereferences both of them.
        /// </summary>
        private sealed class WakeUpSettingsRestorer
        {
            public Class_INI read_INI;
            public MainWindow _this;

            public void RestoreSettings()
            {
                // The wait cursor stays in place for the whole service wait and file reload. It is
                // cleared only at the end of the method.
                Mouse.OverrideCursor = Cursors.Wait;

                ServiceClient msictl = new ServiceClient("MSICTL_CC");
                ServiceClient msicomm = new ServiceClient("MSICOMM_CC");
                ServiceClient msismb = new ServiceClient("MSISMB_CC");
                ServiceClient msicpu = new ServiceClient("MSICPU_CC");
                ServiceClient msiclk = new ServiceClient("PELRAVELClock_CC");
                ServiceClient msisio = new ServiceClient("PELRAVELSuperIO_CC");
                ServiceClient msiddr = new ServiceClient("MSIDDR_CC");
                #region wait service

                // Polls all seven services. The loop exits once every one reports Running, or
                // after the check with count 9 fails. That allows ten checks and nine 250 ms
                // pauses, about 2.25 s at most. After a timeout, restoring continues anyway.
                int count = 0;
                do
                {
                    bool bCtrl = msictl.status == ServiceControllerStatus.Running;
                    bool bComm = msicomm.status == ServiceControllerStatus.Running;
                    bool bSMB = msismb.status == ServiceControllerStatus.Running;
                    bool bMSICPU = msicpu.status == ServiceControllerStatus.Running;
                    bool bPELRAVELClk = msiclk.status == ServiceControllerStatus.Running;
                    bool bMSISIO = msisio.status == ServiceControllerStatus.Running;
                    bool bMSIDDR = msiddr.status == ServiceControllerStatus.Running;

                    if (bCtrl && bComm && bSMB && bMSICPU && bPELRAVELClk && bMSISIO && bMSIDDR) break;

                    if (count > 8) break;

                    // Join on the current thread with a timeout simply blocks the calling thread
                    // for 250 ms.
                    Thread.CurrentThread.Join(250);
                    count++;

                } while (true);

                #endregion
                // Core-frequency animation restarts only when the CPU1 page is showing and cpuFreq
                // exists. The other three timers always start.
                if (_this.CurrentPage == TagPage.CPU1 && _this.cpuFreq != null)
                    _this.cpuFreq.DT_AnimationCoreFreq_Action(true);
                _this.DT_AnimationOtherFreq.Start();
                _this.DT_SmartFanMode.Start();
                _this.DT_AutoFanStart.Start();

                #region WakeUp Last Cpu/GPU Setting

                // Each block below follows the same pattern. If the saved file exists, it is
                // opened, passed to its loader and closed. The SLEEP key is then written "ok"
                // whether or not the file was there.
                FileStream fsc;
                
                if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU1.mw"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\CPU1.mw");
                    _this.LoadS3CPU1(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "CPU1", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU3.mw"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\CPU3.mw");
                    _this.LoadS3CPU3(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "CPU3", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\DRAM.mw"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\DRAM.mw");
                    _this.LoadS3DRAM(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "DRAM", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\GPU.mw"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\GPU.mw");
                    _this.LoadS3GPU(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "GPU", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\VOL.adv"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\VOL.adv");
                    _this.LoadS3Vol(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "VOL", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\CPUFanValue.mw"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\CPUFanValue.mw");
                    _this.LoadS3FanValue(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "CPUFanValue", "ok");

                // The second CPU fan file is loaded only when mb.SystemInfor(54, 0) returns a
                // non-empty string. After loading, SaveFanValue2 writes the values back.
                if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU2FanValue.mw"))
                {
                    if (_this.mb.SystemInfor(54, 0) != "")
                    {
                        fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\CPU2FanValue.mw");
                        _this.LoadS3FanValue2(fsc);
                        fsc.Close();

                        _this.SaveFanValue2();
                    }
                }
                read_INI.IniWriteValue("SLEEP", "CPU2FanValue", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan");
                    _this.LoadS3SysFan1(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan1Value", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan");
                    _this.LoadS3SysFan2(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan2Value", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan");
                    _this.LoadS3SysFan3(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan3Value", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan");
                    _this.LoadS3SysFan4(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan4Value", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan");
                    _this.LoadS3SysFan5(fsc);
                    fsc.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan5Value", "ok");

                if (File.Exists("C:\\PELRAVEL\\Command Center\\S3Timing.adram"))
                {
                    // DRAM timing is not reloaded when CPU_Name is "HasWell" or "SandyBridge_EP",
                    // even if the file exists. The SLEEP key is still marked "ok".
                    if (!(MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Equals("SandyBridge_EP")))
                    {
                        fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\S3Timing.adram");
                        _this.LoadS3DRAMTiming(fsc);
                        fsc.Close();
                    }
                }
                read_INI.IniWriteValue("SLEEP", "S3Timing", "ok");

                #endregion

                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Captures sCPUVol and the window. GetDiscount then forwards each string argument to
        /// GetVoltageDiscount with that captured voltage, which lets it serve as a one-argument
        /// delegate.
        /// </summary>
        private sealed class VoltageDiscountClosure1
        {
            public string sCPUVol;
            public MainWindow _this;

            public double GetDiscount(string p) => _this.GetVoltageDiscount(sCPUVol, p);
        }

        /// <summary>
        /// Same capture-and-forward shape as VoltageDiscountClosure1. Each instance holds its own
        /// sCPUVol, so it keeps the voltage it was given.
        /// </summary>
        private sealed class VoltageDiscountClosure2
        {
            public string sCPUVol;
            public MainWindow _this;

            public double GetDiscount(string p) => _this.GetVoltageDiscount(sCPUVol, p);
        }

        /// <summary>
        /// Identical in behavior to the first two voltage-discount closures. Its result depends
        /// only on its own sCPUVol and the argument passed.
        /// </summary>
        private sealed class VoltageDiscountClosure3
        {
            public string sCPUVol;
            public MainWindow _this;

            public double GetDiscount(string p) => _this.GetVoltageDiscount(sCPUVol, p);
        }

        /// <summary>
        /// Fourth copy of the same forwarding closure. It delegates to _this.GetVoltageDiscount
        /// with its stored voltage string.
        /// </summary>
        private sealed class VoltageDiscountClosure4
        {
            public string sCPUVol;
            public MainWindow _this;

            public double GetDiscount(string p) => _this.GetVoltageDiscount(sCPUVol, p);
        }
    }
}
