/*
 * Declares the nested helper types and enums used by the MainWindow partial class, plus three
 * top-level enums. PipeServer's callback takes one connection at a time: StreamString reads a
 * fixed-size block, the text is cut at the first NUL, passed to RaisePipeMessage, and a fresh
 * server stream is armed for the next client. SleepResumeLoader polls seven services for a short
 * time, then restarts the owner's timers and background worker. It then replays any saved settings
 * files it finds, marking each step "ok" in the SLEEP section of an INI file. BoardTypeMatcher
 * tests reflected types against a board string and version, and the four VoltageDiscountSelector
 * classes each forward to the owner's GetVoltageDiscount.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.ServiceProcess;
using System.Windows;
using CommandCenter.Common;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Members take implicit values by declaration order, so inserting or reordering one shifts
        /// the value of every member after it. Each member carries a MainItemAttribute text; for
        /// most members that text matches the member name.
        /// </summary>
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
            [MainItemAttribute("CoreRaio11")]
            CoreRaio11,
            [MainItemAttribute("CoreRaio12")]
            CoreRaio12,
            [MainItemAttribute("CoreRaio13")]
            CoreRaio13,
            [MainItemAttribute("CoreRaio14")]
            CoreRaio14,
            [MainItemAttribute("CoreRaio15")]
            CoreRaio15,
            [MainItemAttribute("CoreRaio16")]
            CoreRaio16,
            [MainItemAttribute("CoreRaio17")]
            CoreRaio17,
            [MainItemAttribute("CoreRaio18")]
            CoreRaio18,
            /// <summary>
            /// The items after the eighteen numbered ones take values 18 to 23 in the order listed.
            /// </summary>
            [MainItemAttribute("BaseClock")]
            BaseClock,
            [MainItemAttribute("CPUVol")]
            CPUVol,
            [MainItemAttribute("DRAMVol")]
            DRAMVol,
            [MainItemAttribute("DRAMVol2")]
            DRAMVol2,
            /// <summary>
            /// The attribute texts of the two GPU members use "GT" rather than the member names, so
            /// anything looking items up by attribute text must use those strings.
            /// </summary>
            [MainItemAttribute("GTVol")]
            GPUVol,
            [MainItemAttribute("GTRatio")]
            GPURatio,
            
        }
        /// <summary>
        /// Autofan Warning Item
        /// </summary>
        private enum MainWarningItem
        {
            /// <summary>
            /// Voltage limits come in low/high pairs, with the low entry first and the high entry
            /// at the next value.
            /// </summary>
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
            [MainItemAttribute("CPU fan 1")]
            CPU_Fan,
            [MainItemAttribute("CPU fan 2")]
            CPU_Fan2,
            [MainItemAttribute("SYS fan 1")]
            Sys1,
            [MainItemAttribute("SYS fan 2")]
            Sys2,
            [MainItemAttribute("SYS fan 3")]
            Sys3,
            [MainItemAttribute("SYS fan 4")]
            Sys4,
            [MainItemAttribute("SYS fan 5")]
            Sys5,
            [MainItemAttribute("SYS fan 6")]
            Sys6,
            [MainItemAttribute("SYS fan 7")]
            Sys7,
            [MainItemAttribute("SYS fan 8")]
            Sys8,
            [MainItemAttribute("W flow fan")]
            WFlow,
            /// <summary>
            /// Each temperature source appears twice, Celsius then Fahrenheit, so the two units of
            /// one source sit at adjacent values with the Celsius one even-numbered within this
            /// run.
            /// </summary>
            [MainItemAttribute("CPU core temperature C")]
            CPU_Temp_C,
            [MainItemAttribute("CPU core temperature F")]
            CPU_Temp_F,
            [MainItemAttribute("CPU socket temperature C")]
            CPU2_Temp_C,
            [MainItemAttribute("CPU socket temperature F")]
            CPU2_Temp_F,
            [MainItemAttribute("SYS temperature C")]
            SYS_Temp_C,
            [MainItemAttribute("SYS temperature F")]
            SYS_Temp_F,
            [MainItemAttribute("NB temperature C")]
            NB_Temp_C,
            [MainItemAttribute("NB temperature F")]
            NB_Temp_F,
            [MainItemAttribute("SYS2 temperature C")]
            SYS2_Temp_C,
            [MainItemAttribute("SYS2 temperature F")]
            SYS2_Temp_F,
            [MainItemAttribute("SYS3 temperature C")]
            SYS3_Temp_C,
            [MainItemAttribute("SYS3 temperature F")]
            SYS3_Temp_F,
            [MainItemAttribute("SYS4 temperature C")]
            SYS4_Temp_C,
            [MainItemAttribute("SYS4 temperature F")]
            SYS4_Temp_F,
            [MainItemAttribute("SYS5 temperature C")]
            SYS5_Temp_C,
            [MainItemAttribute("SYS5 temperature F")]
            SYS5_Temp_F,
            [MainItemAttribute("SYS6 temperature C")]
            SYS6_Temp_C,
            [MainItemAttribute("SYS6 temperature F")]
            SYS6_Temp_F,
            [MainItemAttribute("SYS7 temperature C")]
            SYS7_Temp_C,
            [MainItemAttribute("SYS7 temperature F")]
            SYS7_Temp_F,
            [MainItemAttribute("SYS8 temperature C")]
            SYS8_Temp_C,
            [MainItemAttribute("SYS8 temperature F")]
            SYS8_Temp_F,
            [MainItemAttribute("SYS9 temperature C")]
            SYS9_Temp_C,
            [MainItemAttribute("SYS9 temperature F")]
            SYS9_Temp_F,
            [MainItemAttribute("SYS10 temperature C")]
            SYS10_Temp_C,
            [MainItemAttribute("SYS10 temperature F")]
            SYS10_Temp_F,
            /// <summary>
            /// Play_Sound is last, so its value is one more than the final temperature entry.
            /// </summary>
            [MainItemAttribute("Play sound")]
            Play_Sound,

        }

        /// <summary>
        /// Plain enum with no attributes; values again follow declaration order starting at zero.
        /// </summary>
        private enum MainWindowItem
        {
            SmartFanControl,
            SmartFanControl2,
            SizeChanged,
            ScrollingMainPage,
            MouseMoveActionInCanvas,
            Click_OCGenie,
            OCGenieMode,
            ShowAllCore,
            Smart_ManualMode,
            Smart_ManualMode2,
            Change_Scroll_Ratio,
            Change_Scroll_Blck,
            Change_Scroll_CPUVol,
            Change_Scroll_DRAMVol,
            Change_Scroll_DRAMVol2,
            Change_Scroll_GPUVol,
            Change_Scroll_GPURatio,
            Open_Advacend_Voltage,
            Open_Advacend_Fan,
            Open_Advacend_DRAM,
            Open_Setting_Warning,
            Open_WarningNotify,
            RDKIECache_check,
            RDKChrome_check,
            RDKFirefox_check,
            RDKTempfiles_check,
            RDKPagefiles_check,
            RDKRestore_check,
            RDKAutoBackup_check,
            RDkStatus_change,
            RDkLetter_change,
            RDKName_change,
            RDKSize_change,
            RDKFormat_change,
            RDKIECache_change,
            RDKChrome_change,
            RDKFirefox_change,
            RDKTempfiles_change,
            RDKPagefiles_change,
            RDKRestore_change,
            RDKAutoBackup_change,
            RDKIEReboot,
            RDKPagefilesReboot,

        }

        /// <summary>
        /// Total is declared last, so its value (7) equals the number of services listed before it
        /// and can serve as a count.
        /// </summary>
        private enum Service_ID
        {
            BIOSData,
            Clock,
            CPU,
            DDR,
            SMBus,
            SuperIO,
            WMI,
            Total
        }

        /// <summary>
        /// Profile0 to Profile7 take the values 0 to 7, matching their digits, and None takes 8.
        /// </summary>
        private enum OCGenieStause
        {
            Profile0,
            Profile1,
            Profile2,
            Profile3,
            Profile4,
            Profile5,
            Profile6,
            Profile7,
            None
               
        }

        /// <summary>
        /// Signature for a handler that receives one reply string.
        /// </summary>
        public delegate void DelegateMessage(string Reply);
        
        public partial class PipeServer
        {
            /// <summary>
            /// Runs on the thread pool when a client connects. It reads one message, hands it on,
            /// then replaces the spent stream with a new one and waits again, so clients are served
            /// one at a time. Any exception other than ObjectDisposedException also re-arms a new
            /// server.
            /// </summary>
            private void WaitForConnectionCallBack(IAsyncResult iar)
            {
                NamedPipeServerStream pipeServer = null;
                try
                {
                    // Get the pipe
                    pipeServer = (NamedPipeServerStream)iar.AsyncState;
                    // End waiting for the connection
                    pipeServer.EndWaitForConnection(iar);

                    // A single ReadString call takes the whole message; the pipe is read once per
                    // connection.
                    StreamString ss = new StreamString(pipeServer);
                    string s = ss.ReadString();
                    // ReadString always decodes a full 255-byte buffer, so unfilled bytes arrive
                    // as NUL characters. Removing from the first NUL keeps only the text the
                    // client actually sent. For example, a 5-byte message leaves 250 zero bytes
                    // that are dropped here.
                    if (s.IndexOf("\0") > -1)
                        s = s.Remove(s.IndexOf("\0"));
                    // The text is handed on while the pipe is still open, and the pipe is closed
                    // only after RaisePipeMessage returns.
                    RaisePipeMessage(s);

                    // The used stream is closed and cleared before a replacement is made, so the
                    // catch block below only closes a stream that is still open.
                    pipeServer.Close();
                    pipeServer = null;
                   
                    // Kill original sever and create new wait server
                    pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    // Passing the new stream as the async state is what lets the next callback
                    // recover it from iar.AsyncState.
                    pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), pipeServer);
                }
                // The pipe was closed while waiting, so the server is stopping.
                catch (ObjectDisposedException) { }
                // Catch the IOException that is raised if the pipe is broken or disconnected.
                catch (Exception ex)
                {
                    // The error is logged and then a new server is started, so a single broken or
                    // disconnected client does not end listening.
                    Class_LogMessage.WriteLog(ex.Message, false);
                    try
                    {
                        // pipeServer is null here if the failure happened after the old stream was
                        // already closed.
                        if (pipeServer != null)
                            pipeServer.Close();
                        // The new stream uses the same settings as the normal path: inbound only,
                        // one instance, byte mode, asynchronous. Any failure while re-arming is
                        // swallowed, and listening then stops.
                        pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                        pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), pipeServer);
                    }
                    catch { }
                }
            }

            private NamedPipeServerStream pipeServer = null;
        }

        /// <summary>
        /// Wraps a stream for reading and writing text. Reading and writing are independent:
        /// ReadString decodes UTF-8, while WriteString encodes with the UnicodeEncoding set in the
        /// constructor.
        /// </summary>
        public class StreamString
        {
            public StreamString(Stream ioStream)
            {
                this.ioStream = ioStream;
                streamEncoding = new UnicodeEncoding();
            }

            /// <summary>
            /// Performs one Read into a 255-byte buffer and decodes all 255 bytes regardless of how
            /// many were read. A longer message is cut at 255 bytes, and a short one comes back
            /// padded with NUL characters.
            /// </summary>
            public string ReadString()
            {
                int len = 0;
                // The first assignment is overwritten immediately, so the buffer size is always
                // 255.
                len = 255;
                byte[] inBuffer = new byte[len];
                ioStream.Read(inBuffer, 0, len);

                // Decoding uses len rather than the count returned by Read, which is why trailing
                // zero bytes appear in the result.
                return Encoding.UTF8.GetString(inBuffer, 0, len);
            }

            /// <summary>
            /// Encodes the whole string, writes at most HWND_BROADCAST bytes of it and flushes so
            /// the reader sees the data at once.
            /// </summary>
            public int WriteString(string outString)
            {
                byte[] outBuffer = streamEncoding.GetBytes(outString);
                int len = outBuffer.Length;
                // Only the write length is capped; the encoded buffer itself keeps its full size.
                if (len > HWND_BROADCAST)
                {
                    len = HWND_BROADCAST;
                }

                ioStream.Write(outBuffer, 0, len);
                ioStream.Flush();

                // Returns the full encoded length, which is larger than the number of bytes
                // written whenever the cap applied.
                return outBuffer.Length;
            }

            private Stream ioStream;
            private UnicodeEncoding streamEncoding;
        }

        /// <summary>
        /// 要調整的方向
        /// </summary>
        public enum ResizeDirection
        {
            /// <summary>
            /// Values start at 1 rather than 0, so a default (zero) ResizeDirection matches none of
            /// the named directions.
            /// </summary>
            Left = 1,
            Right = 2,
            Top = 3,
            TopLeft = 4,
            TopRight = 5,
            Bottom = 6,
            BottomLeft = 7,
            BottomRight = 8,
        }

        /// <summary>
        /// 全螢幕讀取中 執行緒 
        /// </summary>
        private sealed class SleepResumeLoader
        {
            /// <summary>
            /// Both fields must be set before Run is called, since Run dereferences them with no
            /// null checks.
            /// </summary>
            public CommandCenter.Class.Class_INI read_INI;
            public MainWindow owner;

            public SleepResumeLoader()
            {
            }

            /// <summary>
            /// Shows the wait cursor, gives the services a short time to reach Running, and
            /// restarts the owner's timers and storage worker. It then reloads each saved settings
            /// file that exists under the Command Center folder built from
            /// MOTHERBOARD_VARIABLE.strWindir. After each step it writes "ok" under the SLEEP
            /// section whether or not the file was found. Clearing the cursor override is the last
            /// step.
            /// </summary>
            public void Run()
            {
                //set WAit Cursor
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Seven service clients are created, one per service name; all seven must report
                // Running for the wait to end early.
                ServiceClient MSICTL_Obj = new ServiceClient("MSICTL_CC");
                ServiceClient MSICOMM_Obj = new ServiceClient("MSICOMM_CC");
                ServiceClient MSISMBObj = new ServiceClient("MSISMB_CC");
                ServiceClient MSICPU_Obj = new ServiceClient("MSICPU_CC");
                ServiceClient PELRAVELClock_Obj = new ServiceClient("PELRAVELClock_CC");
                ServiceClient PELRAVELSuperIO_Obj = new ServiceClient("PELRAVELSuperIO_CC");
                ServiceClient MSIDDR_Obj = new ServiceClient("MSIDDR_CC");
                
                //Verified The Service Not Respond
                int timer = 0;
                // Reads each client's status up to ten times, waiting 250 ms after each of the
                // first nine misses. Trace: timer goes 0 through 8 with a wait after each miss,
                // reaches 9, and the tenth miss breaks out. That is about 2.25 seconds at most.
                // Loading continues either way, whether or not the services are running.
                while (true)
                {
                    if (MSICTL_Obj.status == ServiceControllerStatus.Running &&
                        MSICOMM_Obj.status == ServiceControllerStatus.Running &&
                        MSICPU_Obj.status == ServiceControllerStatus.Running &&
                        PELRAVELClock_Obj.status == ServiceControllerStatus.Running &&
                        PELRAVELSuperIO_Obj.status == ServiceControllerStatus.Running &&
                        MSIDDR_Obj.status == ServiceControllerStatus.Running &&
                        MSISMBObj.status == ServiceControllerStatus.Running)
                    {
                        Class_LogMessage.WriteLog("Service Running", false);
                        break;
                    }
                    else
                    {
                        // With timer starting at 0 and breaking only once it exceeds 8, there are
                        // nine waits in total.
                        if (timer > 8)
                        {
                            break;
                        }
                        else
                        {
                            // Join on the current thread with a timeout blocks this thread for 250
                            // ms, acting as a sleep.
                            Thread.CurrentThread.Join(250);
                        }
                        timer++;
                    }
                }
                //Timer Start
                if (owner.CurrentPage == TagPage.CPU1 && owner.cpuFreq != null)
                {
                    //notify the eAddOn
                    owner.cpuFreq.DT_AnimationCoreFreq_Action(true);
                }
                // The timers are started before any settings file is loaded, so they begin running
                // while the saved values are still being applied.
                owner.DT_AnimationOtherFreq.Start();
                owner.DT_SmartFanMode.Start();
                owner.DT_AutoFanStart.Start();
                owner.DT_Warning.Start();
                // Exceptions from starting the storage worker are swallowed so that the settings
                // replay below still runs. BackgroundWorker throws, for example, when the worker
                // is already busy.
                try
                {
                    owner.bw_Storage.RunWorkerAsync();
                }
                catch (Exception)
                { 

                }
                //read mw file for CPU1
                FileStream SR;
                // Every block below follows the same pattern: if the file exists, open it, pass
                // the stream to the matching owner loader, log, then close. The SLEEP key is then
                // written as "ok" even when the file is absent.
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw");
                    owner.LoadS3CPU1(SR);
                    Class_LogMessage.WriteLog("Load S3 CPU1", false);
                    SR.Close();
                }
                // The INI mark is written after the load attempt, so a key reads "ok" only once
                // its step has finished without throwing.
                read_INI.IniWriteValue("SLEEP", "CPU1", "ok");
                //read mw file for CPU3
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU3.mw"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU3.mw");
                    owner.LoadS3CPU3(SR);
                    Class_LogMessage.WriteLog("Load S3 CPU3", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "CPU3", "ok");
                //read mw file for DRAM
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\DRAM.mw"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\DRAM.mw");
                    owner.LoadS3DRAM(SR);
                    Class_LogMessage.WriteLog("Load S3 DRAM", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "DRAM", "ok");
                //read mw file for GPU
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\GPU.mw"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\GPU.mw");
                    owner.LoadS3GPU(SR);
                    Class_LogMessage.WriteLog("Load S3 GPU", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "GPU", "ok");
                //read adv file for Vol
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\VOL.adv"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\VOL.adv");
                    owner.LoadS3Vol(SR);
                    Class_LogMessage.WriteLog("Load S3 Vol", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "VOL", "ok");
                //read mw file for CPU FAN
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPUFanValue.mw"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPUFanValue.mw");
                    owner.LoadS3FanValue(SR);
                    Class_LogMessage.WriteLog("Load S3 FanValue", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "CPUFanValue", "ok");
                //read mw file for CPU2 FAN
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU2FanValue.mw"))
                {
                    //only support multi fan for MB
                    if (owner.mb.SystemInfor((int)Command.CPUFanFlag, 0) != "")
                    {
                        // This file loads only when it exists and the board's CPUFanFlag
                        // information is non-empty. A file present on a board that reports an
                        // empty flag is skipped, but its key is still marked "ok".
                        SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU2FanValue.mw");
                        owner.LoadS3FanValue2(SR);
                        Class_LogMessage.WriteLog("Load S3 FanValue2", false);
                        SR.Close();
                        // Unlike the other steps, this one also saves the fan values right after
                        // loading them.
                        owner.SaveFanValue2();
                        Class_LogMessage.WriteLog("Save FanValue2", false);
                    }
                }
                read_INI.IniWriteValue("SLEEP", "CPU2FanValue", "ok");
                //read mw file for SYS FAN1
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan");
                    owner.LoadS3SysFan1(SR);
                    Class_LogMessage.WriteLog("Load S3 SysFan1", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan1Value", "ok");
                //read mw file for SYS FAN2
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan");
                    owner.LoadS3SysFan2(SR);
                    Class_LogMessage.WriteLog("Load S3 SysFan2", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan2Value", "ok");
                //read mw file for SYS FAN3
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan");
                    owner.LoadS3SysFan3(SR);
                    Class_LogMessage.WriteLog("Load S3 SysFan3", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan3Value", "ok");
                //read mw file for SYS FAN4
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan");
                    owner.LoadS3SysFan4(SR);
                    Class_LogMessage.WriteLog("Load S3 SysFan4", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan4Value", "ok");
                //read mw file for SYS FAN5
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan");
                    owner.LoadS3SysFan5(SR);
                    Class_LogMessage.WriteLog("Load S3 SysFan5", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan5Value", "ok");
                //read mw file for SYS FAN6
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan");
                    owner.LoadS3SysFan6(SR);
                    Class_LogMessage.WriteLog("Load S3 SysFan6", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan6Value", "ok");
                //read mw file for SYS FAN7
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan");
                    owner.LoadS3SysFan7(SR);
                    Class_LogMessage.WriteLog("Load S3 SysFan7", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan7Value", "ok");
                //read mw file for SYS FAN8
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan"))
                {
                    SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan");
                    owner.LoadS3SysFan8(SR);
                    Class_LogMessage.WriteLog("Load S3 SysFan8", false);
                    SR.Close();
                }
                read_INI.IniWriteValue("SLEEP", "SysFan8Value", "ok");
                //read adram file for unlock then read file
                if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\S3Timing.adram"))
                {
                    // The timing file is applied only when the CPU name contains "HasWell"; on
                    // other CPUs the file is left unread.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell"))
                    {
                        SR = System.IO.File.OpenRead(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\S3Timing.adram");
                        owner.LoadS3DRAMTiming(SR);
                        Class_LogMessage.WriteLog("Load S3 DRAMTiming", false);
                        SR.Close();
                    }
                }
                read_INI.IniWriteValue("SLEEP", "S3Timing", "ok");
                // Restores the normal cursor, ending the override set at the start of Run.
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Matches types found by reflection against the board strings in sMB and sMBVER, both of
        /// which must be set before IsMatch runs.
        /// </summary>
        private sealed class BoardTypeMatcher
        {
            public string sMB;
            public string sMBVER;

            public BoardTypeMatcher()
            {
            }
            public bool IsMatch(Type m)
            {
                // A type matches when its full name contains "CommandCenter.MB", it is a class,
                // sMB contains characters 3 to 6 of its name, and its name contains "_" followed
                // by the first character of sMBVER. Example: a class named MBX1Y2_B gives
                // Substring(2,4) = "X1Y2", so it matches when sMB contains "X1Y2" and sMBVER
                // starts with "B". The first two tests short-circuit, but a class name shorter
                // than six characters or an empty sMBVER makes the later tests throw.
                return m.FullName.Contains("CommandCenter.MB") && m.IsClass && sMB.Contains(m.Name.Substring(2, 4)) && m.Name.LastIndexOf("_" + sMBVER.Substring(0, 1)) > -1;
            }
        }

        /// <summary>
        /// Holds a CPU voltage string and an owner so that GetDiscount can be passed as a
        /// one-argument function. The three classes that follow have identical fields and bodies.
        /// </summary>
        private sealed class VoltageDiscountSelector1
        {
            public string sCPUVol;
            public MainWindow owner;

            public VoltageDiscountSelector1()
            {
            }
            /// <summary>
            /// Returns whatever the owner computes for the stored sCPUVol and the given string; no
            /// work is done here.
            /// </summary>
            public double GetDiscount(string p)
            {
                return owner.GetVoltageDiscount(sCPUVol, p);
            }
        }

        private sealed class VoltageDiscountSelector2
        {
            public string sCPUVol;
            public MainWindow owner;

            public VoltageDiscountSelector2()
            {
            }
            public double GetDiscount(string p)
            {
                return owner.GetVoltageDiscount(sCPUVol, p);
            }
        }

        private sealed class VoltageDiscountSelector3
        {
            public string sCPUVol;
            public MainWindow owner;

            public VoltageDiscountSelector3()
            {
            }
            public double GetDiscount(string p)
            {
                return owner.GetVoltageDiscount(sCPUVol, p);
            }
        }

        private sealed class VoltageDiscountSelector4
        {
            public string sCPUVol;
            public MainWindow owner;

            public VoltageDiscountSelector4()
            {
            }
            public double GetDiscount(string p)
            {
                return owner.GetVoltageDiscount(sCPUVol, p);
            }
        }

    }

    /// <summary>
    /// Direction for Mouse wheel up or down
    /// </summary>
    public enum Direct
    {
        /// <summary>
        /// Members take the values 0, 1 and 2 in order, so none is the default value.
        /// </summary>
        none,
        forwork,
        back
    }

    /// <summary>
    /// A for Game Boost verification
    /// </summary>
    public enum GameBoost_Stage
    {
        /// <summary>
        /// Stage_8 has value 0 and Stage_1 has value 1, so the numbers in the names do not match
        /// the enum values.
        /// </summary>
        Stage_8,
        Stage_1,
        Stage_None
    }

    /// <summary>
    /// 設定溫度
    /// </summary>
    public enum Fan_Temp_ENUM
    {
        /// <summary>
        /// temp1 through temp10 take the values 0 through 9, one less than the digit in each name.
        /// </summary>
        temp1,
        temp2,
        temp3,
        temp4,
        temp5,
        temp6,
        temp7,
        temp8,
        temp9,
        temp10,
    }
}
