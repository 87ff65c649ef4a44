/*
 * Keeps preview state as nested data classes and runs a serial console loop that edits the
 * pipeline. Each preview class pairs a handle with a parameter record whose header type is set in
 * its constructor, plus flags for connection or start state. StartRS232Thread polls the serial
 * port every 100 ms while holding pipelineChangeAsyncLock. It builds lines that end on carriage
 * return and echoes what is typed. Each line is passed to every command handler, and any edits go
 * to one deep clone of the current pipeline. If a handler asks for it, the clone is applied
 * through ApplyChangesInternal and UpdateSettingsChangedAutonomously is raised.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO.Ports;
using System.Text;
using Nito.AsyncEx;
using QUALETRO.Types;
using QUALETRO.Device.Remoting.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        #region Class Members - XMSL Helpers

        partial class XmslModuleData
        {
            #region Properties

            /// <summary>
            /// Anyone can read this, but only code in the same assembly can set it.
            /// </summary>
            public ushort NetChannelPort { get; internal set; }

            #endregion
        }


        /// <summary>
        /// Pairs an input port index with presence flags and the video and audio parameters for
        /// that port.
        /// </summary>
        class InputSignalInfo
        {
            public int InputPortIndex { get; set; }
            public bool IsVideoPresent { get; set; }
            public VideoParameters VideoParameters { get; set; }
            public bool IsAudioPresent { get; set; }
            public AudioParameters AudioParameters { get; set; }
        }

        /// <summary>
        /// Holds one drawing, one previous drawing and one capture per video input, plus single
        /// window, compositor, background, title and audio entries.
        /// </summary>
        class XmslPreviewData
        {
            public const uint SynchronizationID = 42;

            public XWindowData XWindow { get; set; } = new XWindowData();

            public CompositorData Compositor { get; set; } = new CompositorData();

            /// <summary>
            /// Background and title drawings use the negative indices -1 and -2, so they never
            /// clash with video drawings, which use 0 to n-1.
            /// </summary>
            public DrawingData BackgroundDrawing { get; set; } = new DrawingData(-1);
            public DrawingData TitleDrawing { get; set; } = new DrawingData(-2);
            /// <summary>
            /// A separate instance from TitleDrawing with the same index, so changing one leaves
            /// the other as it was.
            /// </summary>
            public DrawingData LastTitleDrawing { get; set; } = new DrawingData(-2);
            public DrawingData[] VideoDrawings { get; set; }
            public DrawingData[] LastVideoDrawings { get; set; }
            public VideoCaptureData[] VideoCaptures { get; set; }
            public AudioCaptureData AudioCapture { get; set; } = new AudioCaptureData();
            public AudioPlaybackData AudioPlayback { get; set; } = new AudioPlaybackData();

            /// <summary>
            /// numVideoInputs sets the size of all three arrays, and every slot is filled, so no
            /// entry is null. Example: 2 gives VideoDrawings with VideoPortIndex 0 and 1, and
            /// captures on ports 0 and 1. Zero gives empty arrays, and a negative count makes the
            /// array creation throw OverflowException.
            /// </summary>
            public XmslPreviewData(int numVideoInputs)
            {
                VideoDrawings = new DrawingData[numVideoInputs];
                LastVideoDrawings = new DrawingData[numVideoInputs];
                VideoCaptures = new VideoCaptureData[numVideoInputs];

                for (int p = 0; p < numVideoInputs; p++)
                {
                    VideoDrawings[p] = new DrawingData(p);
                    LastVideoDrawings[p] = new DrawingData(p);
                    VideoCaptures[p] = new VideoCaptureData(p);
                }
            }

            public class XWindowData
            {
                public UInt64 Handle;

                /// <summary>
                /// Only the window rectangle is marked active, with a size of 1920x1080, which
                /// matches the compositor frame size.
                /// </summary>
                public NativeMethods.Xmsl_XWindowParam Parameters = new NativeMethods.Xmsl_XWindowParam
                {
                    m_uiActiveParams = NativeMethods.XWindowActiveParam.m_bWindowRect,
                    m_oWindowRect = new NativeMethods.Xmsl_Rect
                    {
                        m_oSize = new NativeMethods.Xmsl_Size(1920, 1080)
                    }
                };


                public XWindowData()
                {
                    // The header type is set here, not in the field initializer, and marks these
                    // parameters as an XWindow destination.
                    Parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Dst_XWindow;
                }
            }

            public class CompositorData
            {
                public UInt64 Handle;

                public NativeMethods.Xmsl_CompositorParam Parameters;

                public bool IsConnectedToXWindow;

                public CompositorData()
                {
                    // Runs at 60/1 fps in ARGB 8-bit, 1920x1080, on a default background colour.
                    // The drawings and captures use the same rate, size and format.
                    Parameters = new NativeMethods.Xmsl_CompositorParam
                    {
                        m_oFrameRate = new NativeMethods.Xmsl_FrameRate { m_uiNumerator = 60, m_uiDenominator = 1 },
                        m_oPixFmt = NativeMethods.Xmsl_PixelFormat.XmslPixFmt_ARGB_8,
                        m_oBkColor = new NativeMethods.Xmsl_ArgbPixel(),
                        m_oFrameSize = new NativeMethods.Xmsl_Size(1920, 1080),
                        
                    };
                    Parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Compositor;
                }
            }

            public class DrawingData
            {
                /// <summary>
                /// This is -1 for the background, -2 for the title, and the input index for video
                /// drawings.
                /// </summary>
                public int VideoPortIndex;

                public bool IsConnectedToCompositor;

                public UInt64 Handle;

                /// <summary>
                /// 60 fps and 1920x1080, the same as the compositor parameters.
                /// </summary>
                public NativeMethods.Xmsl_DrawingParam Parameters = new NativeMethods.Xmsl_DrawingParam
                {
                    m_oFrameRate = new NativeMethods.Xmsl_FrameRate { m_uiNumerator = 60, m_uiDenominator = 1 },
                    m_oFrameSize = new NativeMethods.Xmsl_Size(1920, 1080),
                };


                public DrawingData(int videoPortIndex)
                {
                    VideoPortIndex = videoPortIndex;
                    Parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Src_Drawing;
                }
            }

            public class VideoCaptureData
            {
                public ulong Handle;
                /// <summary>
                /// ARGB 8-bit, the same pixel format as the compositor.
                /// </summary>
                public NativeMethods.Xmsl_CaptureParam Parameters = new NativeMethods.Xmsl_CaptureParam
                {
                    m_oPixFmt = NativeMethods.Xmsl_PixelFormat.XmslPixFmt_ARGB_8
                };
                public bool IsConnectedToCompositor;
                public bool IsStarted = false;

                public VideoCaptureData(int portIndex)
                {
                    Parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Src_Capture;
                    // The cast to uint is correct only for non-negative indices; the
                    // XmslPreviewData constructor passes only 0 to n-1.
                    Parameters.m_uiPortIndex = (uint)portIndex;
                }
            }

            public class AudioCaptureData
            {
                public ulong Handle;
                public NativeMethods.Xmsl_AudioCaptureParam Parameters;
                public bool IsConnectedToPlayback = false;
                public bool IsStarted = false;
                public AudioCaptureData()
                {
                    Parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Src_AudioCapture;
                    Parameters.m_uiPortIndex = 0;
                    // Captures 16-bit stereo at 48 kHz from port 0, with the silence failsafe
                    // turned on.
                    Parameters.m_eFormat = NativeMethods.Xmsl_AudioFormat.XmslAudioFormat_16BitStereo48000Hz;
                    Parameters.m_bEnableSilenceFailsafe = true;
                }
            }

            public class AudioPlaybackData
            {
                public ulong Handle;
                public NativeMethods.Xmsl_AudioPlaybackParam Parameters;

                public AudioPlaybackData()
                {
                    Parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Dst_AudioPlayback;
                    // Uses port 0, the same port index as the audio capture.
                    Parameters.m_uiPortIndex = 0;
                }
            }
        }
        #endregion Class Members - XMSL Helpers
        #region Class Members - Preview Related

        /// <summary>
        /// Holds the rectangle of an input's video area.
        /// </summary>
        class InputDrawLocation
        {
            public Rectangle VideoBounds { get; set; }
        }

        #endregion Class Members - Preview Related

        /// <summary>
        /// Because this is async void, the caller cannot observe its exceptions; every exception is
        /// caught inside. It returns to the caller at its first await and then loops until
        /// cancelled or until an exception other than InvalidOperationException ends it. The
        /// finally block then closes the port. A null serialPort just idles, because BytesToRead
        /// then counts as zero.
        /// </summary>
        internal async void StartRS232Thread(SerialPort serialPort, CancellationToken cancelToken)
        {
            try
            {
                // stringBuilder keeps a partial line from one poll to the next. commandStringsList
                // collects the lines finished in the current read. refreshPrompt turns echo and
                // prompt on or off, and handlers can change it by ref.
                List<string> commandStringsList = new List<string>();
                StringBuilder stringBuilder = new StringBuilder();
                bool refreshPrompt = true;

                // add support for commands here
                List<RS232CommandBase> commands = new List<RS232CommandBase>
                {
                    new ListStreamersCommand(),
                    new EnableStreamerCommand(),
                    new DisableStreamerCommand(),
                    new ListRecordersCommand(),
                    new EnableRecorderCommand(),
                    new DisableRecorderCommand(),
                    new EchoCommand(),
                    new HelpCommand(),
                    new RebootCommand(),
                };

                serialPort?.WriteLine($"\rRS232 Starting on {serialPort?.PortName} {DateTime.Now}\r");
                serialPort?.Write("> ");

                Log.Debug("[PipelineController/RS232] Starting...");
                do
                {
                    cancelToken.ThrowIfCancellationRequested();

                    // The lock covers both reading and applying, so pipeline changes made
                    // elsewhere cannot interleave. It is released before the delay, so other
                    // callers can take it between polls.
                    using (await pipelineChangeAsyncLock.LockAsync())
                    {
                        try
                        {
                            cancelToken.ThrowIfCancellationRequested();

                            // poll serial port
                            bool fullCommandFound = false;
                            // For a null port this yields 0, so the unconditional serialPort calls
                            // below are reached only when a port exists and has data.
                            int bytesToRead = (serialPort?.BytesToRead).GetValueOrDefault(0);
                            if (bytesToRead > 0)
                            {
                                if (serialPort?.IsOpen == true)
                                {
                                    var buffer = new char[bytesToRead];
                                    // Read can return fewer characters than asked for, so the loop
                                    // below is bounded by bytesRead.
                                    int bytesRead = serialPort.Read(buffer, 0, bytesToRead);
                                    for (int subBufferReadIndex = 0; subBufferReadIndex < bytesRead; subBufferReadIndex++)
                                    {
                                        bool printChar = false;

                                        // ESC (27) drops the rest of this chunk unread. Any
                                        // partial line already in stringBuilder is kept.
                                        if (buffer[subBufferReadIndex] == 27)
                                        {
                                            break;
                                        }
                                        else if (buffer[subBufferReadIndex] == '\r')
                                        {
                                            fullCommandFound = true;
                                            commandStringsList.Add(stringBuilder.ToString());
                                            stringBuilder.Clear();
                                            printChar = true;
                                        }
                                        else if ((buffer[subBufferReadIndex] >= ' ') && (buffer[subBufferReadIndex] <= '~'))
                                        {
                                            stringBuilder.Append(buffer[subBufferReadIndex]);
                                            printChar = true;
                                        }
                                        else if (buffer[subBufferReadIndex] == (char)127) // BACKSPACE
                                        {
                                            if (stringBuilder.Length > 0)
                                            {
                                                stringBuilder = stringBuilder.Remove(stringBuilder.Length - 1, 1);
                                                printChar = true;
                                            }
                                        }

                                        // write back out to echo as we type
                                        if (refreshPrompt && printChar)
                                        {
                                            serialPort.Write(buffer, subBufferReadIndex, 1);
                                        }
                                    }
                                }
                            }

                            // process finished command strings...
                            if (fullCommandFound)
                            {
                                bool applyChanges = false;
                                Pipeline changedPipeline = null;

                                if (refreshPrompt)
                                {
                                    // Moves the terminal past the echoed input before handler
                                    // output appears.
                                    serialPort.WriteLine(string.Empty);
                                }
                                // buffer to process commands...
                                foreach (string commandLine in commandStringsList)
                                {
                                    bool foundCommandAndProcessed = false;

                                    foreach (var commandHandler in commands)
                                    {
                                        cancelToken.ThrowIfCancellationRequested();

                                        commandHandler.SerialPort = serialPort;
                                        commandHandler.Text = commandLine;

                                        if (commandHandler.IsAMatch())
                                        {
                                            foundCommandAndProcessed = true;
                                            
                                            // do not copy unless we need to modify settings
                                            if (changedPipeline == null)
                                            {
                                                changedPipeline = currentFunctionalPipeline.DeepClone() as Pipeline; 
                                            }
                                            // The |= keeps applyChanges true once any handler asks
                                            // for it. Process may also flip refreshPrompt, which
                                            // changes echo and prompt from here on.
                                            applyChanges |= commandHandler.Process(changedPipeline, unitIPAddress, ref refreshPrompt);
                                        }
                                    }

                                    // An empty line from a bare CR reaches this error when no
                                    // handler matches it.
                                    if (foundCommandAndProcessed == false)
                                    {
                                        serialPort.WriteLine($"Error: Invalid Command received: {commandLine}\r");
                                    }
                                }

                                // apply changes if needed
                                if (applyChanges)
                                {
                                    cancelToken.ThrowIfCancellationRequested();

                                    // The pipeline is applied while the lock is still held. The
                                    // event then tells listeners about a change that came from the
                                    // console, not through their own calls.
                                    ApplyChangesInternal(changedPipeline, this.localPreviewPassedToApply, 
                                        null, null, true, 
                                        this.isRecordingSupported, this.disableRecording, 
                                        this.ethernetInterface1, this.ethernetInterface2);
                                    this.UpdateSettingsChangedAutonomously?.Invoke(this, new UpdatePipelineEventArgs(changedPipeline));
                                }

                                // Only finished lines are cleared; unfinished text in
                                // stringBuilder carries over to the next poll.
                                commandStringsList.Clear(); // all done
                                fullCommandFound = false;

                                if (refreshPrompt)
                                {
                                    serialPort?.Write("> ");
                                }
                            }
                        } 
                        catch (InvalidOperationException invalidOperationException)
                        {
                            Log.Debug("[PipelineController/RS232](EXCEPTION).", invalidOperationException);
                        }
                    }

                    // If cancellation happens during the wait, Task.Delay throws
                    // TaskCanceledException, an OperationCanceledException, which is handled
                    // below.
                    await Task.Delay(100, cancelToken);

                } while (true);
            }
            catch (OperationCanceledException)
            {
                Log.Debug("[PipelineController/RS232] Task canceled...");
            }
            catch (Exception exception)
            {
                Log.Debug("[PipelineController/RS232](EXCEPTION).", exception);
            }
            finally
            {
                Log.Debug("[PipelineController/RS232] Task exiting...");
                // The farewell write and Close are wrapped because the port may already be closed
                // or gone, and a throw from finally would be lost in an async void method.
                try
                {
                    serialPort?.WriteLine($"\rRS232 Task exiting...\r");
                    serialPort?.Close();
                }
                catch (Exception exception)
                {
                    Log.Debug("[PipelineController/RS232](EXCEPTION).", exception);
                }
            }
        }
    }
}
