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
            SizeChanged += Window_SizeChanged;
            StateChanged += TransparentWindow_StateChanged;
            Loaded += AP_Update;

            BG_grid = new Grid();
            BG = new Canvas();
            Image_Top = new Image();
            Rect_Center = new Rectangle();
            Image_BottomU = new Image();
            thumbTopMove = new Thumb();
            // Both thumbs share one PreviewMouseLeftButtonDown handler.
            thumbTopMove.PreviewMouseLeftButtonDown += thumb_PreviewMouseLeftButtonDown;
            thumbBottomMove = new Thumb();
            thumbBottomMove.PreviewMouseLeftButtonDown += thumb_PreviewMouseLeftButtonDown;
            Image_Hidden = new Image();

            // The order of children sets the stacking order. Image_Hidden is added last, so it
            // draws above the others.
            BG.Children.Add(Image_Top);
            BG.Children.Add(Rect_Center);
            BG.Children.Add(Image_BottomU);
            BG.Children.Add(thumbTopMove);
            BG.Children.Add(thumbBottomMove);
            BG.Children.Add(Image_Hidden);
            BG_grid.Children.Add(BG);
            Content = BG_grid;
        }
        #endregion

        #region UI一般外觀 API 如反灰選項   ==> apply action UI.Visible update
        private object api()
        {
            // Only while the base-clock text edit has focus, the view jumps to the CPU1 page so
            // the edited value is visible.
            if (scrollnumber_Baseclk.GetFocusTextEdit)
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

                
                // Each page takes half of the canvas width, so the panel shifts left by index
                // times half the width. For example, index 2 on an 800-wide canvas gives a left of
                // -800.
                Canvas.SetLeft(wrapPanel_MainPages, -(l_CurrentPage.IndexOf(TagPage.CPU1)) * (canvas_MainPage.ActualWidth / 2));
            }

            bChangeRatioBlck = scrollnumber_Baseclk.EnableApplyBtn;
            // Apply is disabled whenever the control reports that Apply is not enabled. The ratio
            // edit in apj writes the same bChangeRatioBlck flag, so whichever of the two ran last
            // decides.
            apply_combine.SetApply_Disable(!bChangeRatioBlck ? true : false);

            return null;
        }

        private object apj()
        {
            // Same as api, but driven by the ratio control.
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
            // Boards with 4-point control get four positions at 40, 50, 70 and 80. Otherwise two
            // positions at 40 and 70 are used.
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
            
            bPressStatus[(int)MainWindowItem.MouseMoveActionInCanvas] = true;
            // This leaves manual mode for fan 1. The mode switch and button state are updated only
            // when fan 1 is the fan currently selected.
            bPressStatus[(int)MainWindowItem.Smart_ManualMode] = false;
            if (SelectCPUFan == 1)
            {
                SwitchSmatFanManualMode(bPressStatus[(int)MainWindowItem.Smart_ManualMode]);
                SetUIBtnStatus((int)MainWindowItem.Open_Advacend_Fan, 1);
            }
        }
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
            // Same as apl, for fan 2. The UI is updated only when fan 2 is the one selected.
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
            // SmartFanMove is set only when fan 1 is not in manual mode.
            if (!bPressStatus[(int)MainWindowItem.Smart_ManualMode]) SmartFanMove = true;
            // The list is cleared one item at a time from the end, so removing an item never
            // shifts the indices still to be visited.
            for (int i = cpufan_data.Count - 1; i >= 0; i--)
                cpufan_data.RemoveAt(i);
            return null;
        }
        private object app()
        {
            bSmartFan2Move = true;
            // Same as apo for fan 2: SmartFanMove2 is set only outside manual mode.
            if (!bPressStatus[(int)MainWindowItem.Smart_ManualMode2]) SmartFanMove2 = true;
            for (int i = cpufan2_data.Count - 1; i >= 0; i--)
                cpufan2_data.RemoveAt(i);
            return null;
        }
        #endregion

        #region Main item 定義
        private enum MainItem
        {
            [MainItemAttribute("CoreRaio1")]
            CoreRaio1,
            [MainItemAttribute("CoreRaio2")]
            CoreRaio2,
            [MainItemAttribute("CoreRaio3")]
            CoreRaio3,
            [MainItemAttribute("CoreRaio4")]
            CoreRaio4,
            [MainItemAttribute("CoreRaio5")]
            CoreRaio5,
            [MainItemAttribute("CoreRaio6")]
            CoreRaio6,
            [MainItemAttribute("CoreRaio7")]
            CoreRaio7,
            [MainItemAttribute("CoreRaio8")]
            CoreRaio8,
            [MainItemAttribute("CoreRaio9")]
            CoreRaio9,
            [MainItemAttribute("CoreRaio10")]
            CoreRaio10,
            [MainItemAttribute("BaseClock")]
            BaseClock,
            [MainItemAttribute("CPUVol")]
            CPUVol,
            [MainItemAttribute("DRAMVol")]
            DRAMVol,
            /// <summary>
            /// Descriptions do not always match member names. DRAMVol2 maps to "DDRVol", and GPUVol
            /// and GPURatio map to "GTVol" and "GTRatio", so lookups by description must use these
            /// strings.
            /// </summary>
            [MainItemAttribute("DDRVol")]
            DRAMVol2,
            [MainItemAttribute("GTVol")]
            GPUVol,
            [MainItemAttribute("GTRatio")]
            GPURatio
        }
        public class MainItemAttribute : Attribute
        {
            private string desc;
            public MainItemAttribute(string desc)
            {
                this.desc = desc;
            }
            public string Description
            {
                get { return desc; }
            }

            public static string GetEnumDescription(object enumObj)
            {
                // Reflection looks up the enum field by its name. The description of the first
                // custom attribute is returned, or an empty string when the member has none.
                FieldInfo fieldInfo = enumObj.GetType().GetField(enumObj.ToString());
                object[] attribArray = fieldInfo.GetCustomAttributes(false);
                if (attribArray.Length == 0) return string.Empty;
                else
                {
                    MainItemAttribute attrib = attribArray[0] as MainItemAttribute;
                    return attrib.Description;
                }
            }
        }
        #endregion



        #region Main Warning item 定義
        private enum MainWarningItem
        {
            [MainItemAttribute("3.3 V L")]
            L_3V,
            [MainItemAttribute("3.3 V H")]
            H_3V,
            [MainItemAttribute("5 V L")]
            L_5V,
            [MainItemAttribute("5 V H")]
            H_5V,
            [MainItemAttribute("12 V L")]
            L_12V,
            [MainItemAttribute("12 V H")]
            H_12V,
            [MainItemAttribute("Vcore L")]
            L_VCore,
            [MainItemAttribute("Vcore H")]
            H_VCore,
            [MainItemAttribute("CPU Fan")]
            CPU_Fan,
            [MainItemAttribute("System Fan 1")]
            Sys1,
            [MainItemAttribute("System Fan 2")]
            Sys2,
            [MainItemAttribute("System Fan 3")]
            Sys3,
            [MainItemAttribute("OPT Fan 1")]
            Sys4,
            [MainItemAttribute("OPT Fan 2")]
            Sys5,
            [MainItemAttribute("CPU Temperature C")]
            CPU_Temp_C,
            [MainItemAttribute("CPU Temperature F")]
            CPU_Temp_F,
            [MainItemAttribute("SYS Temperature C")]
            SYS_Temp_C,
            [MainItemAttribute("SYS Temperature F")]
            SYS_Temp_F,
            [MainItemAttribute("Play Sound")]
            Play_Sound
        }

        /// <summary>
        /// Members are used as indices into bPressStatus, so their order fixes the array slots.
        /// Inserting or reordering members moves every later slot.
        /// </summary>
        private enum MainWindowItem
        {
            SmartFanControl,
            SmartFanControl2,
            SizeChanged,
            ScrollingCPUCore,
            ScrollingMainPage,
            MouseMoveActionInCanvas,
            Click_Advanced,
            Click_Setting,
            Click_Information,
            Click_OCGenie,
            Click_HowToStart,
            ShowAllCore,
            SelectAllCore,
            Smart_ManualMode,
            Smart_ManualMode2,
            Change_Scroll_Ratio,
            Change_Scroll_Blck,
            Change_Scroll_CPUVol,
            Change_Scroll_DRAMVol,
            Change_Scroll_DRAMVol2,
            Change_Scroll_GPUVol,
            Change_Scroll_GPURatio,
            ScrollingPopIcon,
            Open_Advacend_Voltage,
            Open_Advacend_Fan,
            Open_Advacend_DRAM,
            Open_Setting_Record,
            Open_Setting_Warning,
            Open_Setting_LED,
            Open_Setting_Mobile,
            Open_Info_Mainboard,
            Open_Info_CPU,
            Open_Info_Memory,
            Open_Info_HWMonitor,
            Open_WarningNotify,
            RDKIECache_check, RDKChrome_check, RDKFirefox_check,
            RDKTempfiles_check, RDKPagefiles_check,
            RDKRestore_check, RDKAutoBackup_check,
            RDkStatus_change, RDkLetter_change, RDKName_change, RDKSize_change, RDKFormat_change,
            RDKIECache_change, RDKChrome_change, RDKFirefox_change,
            RDKTempfiles_change, RDKPagefiles_change,
            RDKRestore_change, RDKAutoBackup_change,
            RDKIEReboot, RDKPagefilesReboot
        }
        #endregion

        #region PipeServer 跨Process互動
        public delegate void DelegateMessage(string Reply);
        public class PipeServer
        {
            public event DelegateMessage PipeMessage;
            private NamedPipeServerStream pipeServer = null;
            private string _pipeName;

            //啟動監聽
            public void Listen(string PipeName)
            {
                try
                {
                    _pipeName = PipeName;
                    // The pipe is inbound only and allows a single instance. It is asynchronous so
                    // that BeginWaitForConnection returns at once instead of blocking the caller.
                    pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

                    pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), pipeServer);
                }
                catch (Exception)
                {
                }
            }

            //釋放連結
            public void Relese()
            {
                if (pipeServer != null)
                {
                    pipeServer.Close();
                    pipeServer.Dispose();
                    pipeServer = null;
                }
            }

            private void WaitForConnectionCallBack(IAsyncResult iar)
            {
                try
                {

                    NamedPipeServerStream pipeServer = (NamedPipeServerStream)iar.AsyncState;
                    pipeServer.EndWaitForConnection(iar);

                    StreamString Ss = new StreamString(pipeServer);

                    //讀取資料
                    string str = Ss.ReadString();

                    // The receive buffer is always 255 bytes and starts zeroed, so a shorter
                    // message leaves trailing null characters. Everything from the first null is
                    // cut off. For example, a 10-byte message would otherwise carry 245 trailing
                    // nulls.
                    if (str.IndexOf("\0") > -1)
                        str = str.Remove(str.IndexOf("\0"));

                    PipeMessage(str);

                    // The server allows only one instance under this name. The finished stream is
                    // closed before a new one is created with the same name, so the name is free
                    // again and the next client can connect.
                    pipeServer.Close();
                    pipeServer = null;
                    pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    // Listening starts again after each message, so each connection delivers
                    // exactly one message. This callback runs on a thread-pool thread, so
                    // PipeMessage handlers run off the UI thread.
                    pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), pipeServer);

                }
                catch
                {
                }
            }
        }

        public class StreamString
        {
            private Stream ioStream;
            private UnicodeEncoding streamEncoding;

            public StreamString(Stream ioStream)
            {
                this.ioStream = ioStream;
                streamEncoding = new UnicodeEncoding();
            }

            public string ReadString()
            {
                int len = 255;//寫死無所謂，只是接收資料
                byte[] inBuffer = new byte[len];
                // A single Read with a fixed length of 255. Any part of the message beyond that is
                // not read here.
                ioStream.Read(inBuffer, 0, len);
                // The bytes are decoded as UTF-8 even though this class writes with
                // UnicodeEncoding. The sending process decides which encoding arrives.
                return Encoding.UTF8.GetString(inBuffer, 0, len);
            }

            public int WriteString(string outString)
            {
                byte[] outBuffer = streamEncoding.GetBytes(outString);
                int len = outBuffer.Length;
                if (len > HWND_BROADCAST)
                {
                    len = HWND_BROADCAST;
                }
                ioStream.Write(outBuffer, 0, len);
                ioStream.Flush();
                return outBuffer.Length;
            }
        }
        #endregion

        #region Window scale
        public enum ResizeDirection
        {
            Left = 1,
            Right = 2,
            Top = 3,
            TopLeft = 4,
            TopRight = 5,
            Bottom = 6,
            BottomLeft = 7,
            BottomRight = 8,
        }
       #endregion

        #region RAMDisk Tab
     

        private struct RAMDiskInfo
        {
            public string sDiskName;
            public string sDiskLetter;
            public string sDiskFormat;
            public string sDiskSize;
        }
        #endregion

        #region CallAPI 事件
        private struct PointAPI
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding
        /// between them. Field order and sizes must stay as they are for the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }
        #endregion

        #region Check Service
        private enum Service_ID
        {
            BIOSData,
            Clock,
            CPU,
            DDR,
            SMBus,
            SuperIO,
            WMI,
            /// <summary>
            /// Total comes after the real services, so its value equals the number of services
            /// before it.
            /// </summary>
            Total
        }
        #endregion
        private sealed class WakeUpSettingsRestorer
        {
            public Class_INI read_INI;
            public MainWindow _this;

            public void RestoreSettings()
            {
                // The wait cursor stays for the whole service wait and file restore, and is
                // cleared at the end.
                Mouse.OverrideCursor = Cursors.Wait;

                ServiceClient msictl = new ServiceClient("MSICTL_CC");
                ServiceClient msicomm = new ServiceClient("MSICOMM_CC");
                ServiceClient msismb = new ServiceClient("MSISMB_CC");
                ServiceClient msicpu = new ServiceClient("MSICPU_CC");
                ServiceClient msiclk = new ServiceClient("PELRAVELClock_CC");
                ServiceClient msisio = new ServiceClient("PELRAVELSuperIO_CC");
                ServiceClient msiddr = new ServiceClient("MSIDDR_CC");
                #region wait service

                // The loop polls all seven services until every one reports Running. It gives up
                // once count passes 8. That is at most 9 waits of 250 ms, about 2.25 s, and the
                // restore then goes ahead whether or not the services are up.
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

                    // Join on the current thread with a timeout just blocks this thread for 250
                    // ms, the same as a sleep.
                    Thread.CurrentThread.Join(250);
                    count++;

                } while (true);

                #endregion
                // The frequency animation and the fan timers restart only after the service wait,
                // so they resume once the helpers have had time to come up.
                if (_this.CurrentPage == TagPage.CPU1 && _this.cpuFreq != null)
                    _this.cpuFreq.DT_AnimationCoreFreq_Action(true);
                _this.DT_AnimationOtherFreq.Start();
                _this.DT_SmartFanMode.Start();
                _this.DT_AutoFanStart.Start();

                #region WakeUp Last Cpu/GPU Setting

                FileStream fsc;
                
                if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU1.mw"))
                {
                    fsc = File.OpenRead("C:\\PELRAVEL\\Command Center\\CPU1.mw");
                    _this.LoadS3CPU1(fsc);
                    fsc.Close();
                }
                // The SLEEP entry is written as "ok" whether or not the file existed. Each restore
                // step is marked done even when there was nothing to load.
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

                if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU2FanValue.mw"))
                {
                    // The second CPU fan is restored only when SystemInfor(54, 0) returns a
                    // non-empty string. The restored values are then saved again through
                    // SaveFanValue2.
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
                    // DRAM timings are not restored when CPU_Name is "HasWell" or
                    // "SandyBridge_EP", even if the file exists.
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

        private sealed class VoltageDiscountClosure1
        {
            /// <summary>
            /// Each closure holds its own sCPUVol, so GetDiscount always passes the voltage
            /// captured for that instance together with the argument.
            /// </summary>
            public string sCPUVol;
            public MainWindow _this;

            public double GetDiscount(string p) => _this.GetVoltageDiscount(sCPUVol, p);
        }

        private sealed class VoltageDiscountClosure2
        {
            public string sCPUVol;
            public MainWindow _this;

            public double GetDiscount(string p) => _this.GetVoltageDiscount(sCPUVol, p);
        }

        private sealed class VoltageDiscountClosure3
        {
            public string sCPUVol;
            public MainWindow _this;

            public double GetDiscount(string p) => _this.GetVoltageDiscount(sCPUVol, p);
        }

        private sealed class VoltageDiscountClosure4
        {
            public string sCPUVol;
            public MainWindow _this;

            public double GetDiscount(string p) => _this.GetVoltageDiscount(sCPUVol, p);
        }
    }
}
