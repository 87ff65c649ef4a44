// Left out of the build: its other members are built from src/Built/MainWindow.10.xaml.cs; the members left here stand in MainWindows.cs (the enums, PipeServer, StreamString) and MainWindow.5.cs (MainItemAttribute, PipeServer.Listen/Relese).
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
    }
}
