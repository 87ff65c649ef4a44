using QUALETRO.Types;
using Encoder = QUALETRO.Types.Encoder;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using NativeMethods = QUALETRO.Device.NativeMethods;
using LLException = QUALETRO.Device.LowLevelException;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace QUALETRO.Device
{
    /// <summary>
    /// This class provides the functionality to apply and retrieve pipelines.
    /// </summary>
    internal partial class PipelineController
    {
        /// <summary>
        /// Protects the access to the pipeline being processed
        /// </summary>
        private AsyncLock pipelineChangeAsyncLock = new AsyncLock();

        /// <summary>
        /// The simplified functional pipeline set by ApplyChanges.
        /// </summary>
        private Pipeline currentFunctionalPipeline = new Pipeline();

        /// <summary>
        /// Correlates a pipeline module ID with XMSL data for the module.
        /// </summary>
        private Dictionary<Guid, XmslModuleData> xmslInstanceDataByModuleID = new Dictionary<Guid, XmslModuleData>();

        /// <summary>
        /// Stores connection data needed for connecting and disconnecting modules.
        /// </summary>
        private List<XConnectionData> xmslConnections = new List<XConnectionData>();

        /// <summary>
        /// Correlates an audio or video processor module ID from the user pipeline with the safe 
        /// replacement module to insert when the processor module creation fails.
        /// </summary>
        private Dictionary<Guid, XmslModuleData> xmslFailSafeByAVProcessorID = new Dictionary<Guid, XmslModuleData>();

        /// <summary>
        /// The asynchronous lock governing the inputSignalInfoByPortIndex dictionary.
        /// </summary>
        private AsyncLock inputSignalInfoAsyncLock = new AsyncLock();

        /// <summary>
        /// Correlates video or audio input port index to input signal information.
        /// Access is governed by inputSignalInfoAsyncLock.
        /// </summary>
        private Dictionary<int, InputSignalInfo> inputSignalInfoByPortIndex = new Dictionary<int, InputSignalInfo>();

        /// <summary>
        /// Correlates port index to a video signal change condition. When a signal change event occurs
        /// due to stopping or starting capturing of a video input, the event should be ignored.
        /// Otherwise, the change event should be processed.
        /// </summary>
        private Dictionary<int, bool> videoSignalChangeIgnoreByPortIndex = new Dictionary<int, bool>();

        /// <summary>
        /// Correlates port index to an audio signal change condition. When a signal change event occurs
        /// due to stopping or starting capturing of an audio input, the event should be ignored.
        /// Otherwise, the change event should be processed.
        /// </summary>
        private Dictionary<int, bool> audioSignalChangeIgnoreByPortIndex = new Dictionary<int, bool>();

        /// <summary>
        /// Correlates XMSL recorder module handle to the number of callers having open files. As each 
        /// caller performs "FileWriteOpenClosed", the number of open files goes up or down. When the 
        /// number reaches zero, it means that all the callers that have requested it have closed the 
        /// file, and the file can be renamed to its final name.
        /// </summary>
        private Dictionary<ulong, Tuple<int, Recorder>> recorderFileOpenCountByModuleHandle = new Dictionary<ulong, Tuple<int, Recorder>>();

        /// <summary>
        /// Authentication data for streaming
        /// </summary>
        private StreamCredentials streamCredentials = new StreamCredentials();

        /// <summary>
        /// flag indicating if recording is supported on the instance
        /// </summary>
        private bool isRecordingSupported = true;

        /// <summary>
        /// Correlates recorder module ID to network share token.
        /// Access is governed by recordingSchedulerAsyncLock.
        /// </summary>
        private Dictionary<Guid, int> recoderIdsNetworkShareToken = new Dictionary<Guid, int>();

        /// <summary>
        /// Correlates recorded filename to network share token.
        /// Access is governed by recordingSchedulerAsyncLock.
        /// </summary>
        private Dictionary<string, int> recordedFilenameNetworkShareToken = new Dictionary<string, int>();

        /// <summary>
        /// Controls the lifetime of the recording scheduler thread.
        /// </summary>
        private CancellationTokenSource recordingSchedulerCancelTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Cancel token source for local preview thread.
        /// </summary>
        private CancellationTokenSource localPreviewCancelTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Cancel token source for SRT unicast IP change monitor thread.
        /// </summary>
        private CancellationTokenSource srtUnicastIPChangeMonitorCancelTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Controls the wait time for initial input detection after startup.
        /// </summary>
        private TaskCompletionSource<bool> initialInputDetectionCompletionSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// Correlates module handle to snapshot object for use in a periodic snapshot.
        /// </summary>
        private Dictionary<ulong, PeriodicSnapshot> periodicSnapshotByModuleHandle = new Dictionary<ulong, PeriodicSnapshot>();

        /// <summary>
        /// Dictionary used to store resolved IP addresses. Provides functionality for resolved the Hostname to a 
        /// physical IP address to be used in the RTSP Server module port. 
        /// </summary>
        private Dictionary<string, UnicastHostNameToIPInfo> ipInfoByHostName = new Dictionary<string, UnicastHostNameToIPInfo>();
        private object ipInfoByHostNameLock = new object();

        /// <summary>
        /// Correlates discrete number of input to location (top left) in preview canvas
        /// as percentages. Each entry is { x, y }.
        /// </summary>
        private Dictionary<int, InputDrawLocation> drawLocationsByInputPortIndex = new Dictionary<int, InputDrawLocation>();

        /// <summary>
        /// Number of tile rows.
        /// </summary>
        private int localPreviewNumRow = 1;

        /// <summary>
        /// Number of tile columns.
        /// </summary>
        private int localPreviewNumCol = 1;

        /// <summary>
        /// Background color to use for tiles.
        /// </summary>
        private NativeMethods.Xmsl_ArgbPixel backgroundTileColor = new NativeMethods.Xmsl_ArgbPixel()
        { Alpha = 255, Red = 0, Green = 0, Blue = 0 };

        /// <summary>
        /// Foreground color to use for tiles.
        /// </summary>
        private NativeMethods.Xmsl_ArgbPixel foregroundTileColor = new NativeMethods.Xmsl_ArgbPixel()
        { Alpha = 255, Red = 0, Green = 0, Blue = 0 };

        /// <summary>
        /// Background color to use for text.
        /// </summary>
        private NativeMethods.Xmsl_ArgbPixel backgroundTextColor = new NativeMethods.Xmsl_ArgbPixel()
        { Alpha = 255, Red = 128, Green = 128, Blue = 128 };

        /// <summary>
        /// Foreground color to use for text.
        /// </summary>
        private NativeMethods.Xmsl_ArgbPixel foregroundTextColor = new NativeMethods.Xmsl_ArgbPixel()
        { Alpha = 255, Red = 255, Green = 255, Blue = 255 };

        /// <summary>
        /// Initializes a new instance of the PipelineController class.
        /// </summary>
        /// <param name="lowLevelFrontEnd">The low level front end object.</param>
        /// <param name="recorderNetworkShare">The recorder network share to use for passthrough credentials.</param>
        /// <param name="externalStorage">The external storage object.</param>
        public PipelineController(LowLevelFrontEnd lowLevelFrontEnd, RecorderNetworkShare recorderNetworkShare, ExternalStorage externalStorage,
            StreamCredentials streamCredentials, IUnitNetwork unitIpAddress, bool isHDCPEnabled)
        {
            this.lowLevelFrontEnd = lowLevelFrontEnd;
            unitIPAddress = unitIpAddress;

            NativeMethods.LBoard_Info boardInfo;
            // The native structure needs its own size in uiSize before it is passed to the board.
            // This instance is not used any further here.
            boardInfo = new NativeMethods.LBoard_Info() { uiSize = (uint)Marshal.SizeOf(typeof(NativeMethods.LBoard_Info)) };

            IsHDCPEnabled = isHDCPEnabled;

            // Preview data and the ignore flags are sized from the device's video and audio input
            // counts. Port indices outside 0..count-1 have no entry.
            this.xmslPreviewData = new XmslPreviewData((int)this.lowLevelFrontEnd.DeviceInformation.m_uiVinCount);

            // Every input starts with signal-change events ignored. This suppresses the spurious
            // events produced while capture is first started.
            for (int i = 0; i < this.lowLevelFrontEnd.DeviceInformation.m_uiVinCount; i++)
                this.videoSignalChangeIgnoreByPortIndex.Add(i, true);
            for (int i = 0; i < this.lowLevelFrontEnd.DeviceInformation.m_uiAinCount; i++)
                this.audioSignalChangeIgnoreByPortIndex.Add(i, true);

            this.recorderNetworkShare = recorderNetworkShare;
            this.externalStorage = externalStorage;
            this.streamCredentials = streamCredentials;

            // Handlers are attached before the worker threads start. Events that arrive during
            // construction can therefore reach fields that are assigned later in this constructor.
            this.lowLevelFrontEnd.InputSignalChanged += InputSignalChangedHandlerAsync;
            this.lowLevelFrontEnd.NetServerIsReady += NetServerIsReadyHandlerAsync;
            this.lowLevelFrontEnd.FileWriteOpenClosed += FileWriteOpenClosedHandlerAsync;
            this.lowLevelFrontEnd.StoppedOnEndOfStream += StoppedOnEndOfStreamHandlerAsync;
            this.lowLevelFrontEnd.StoppedOnFailure += XMSLModuleReturnCodeHandlerAsync;
            this.lowLevelFrontEnd.MonitorHotPlugDetected += MonitorHotPlugDetectedHandlerAsync;

            // Each worker thread is given a token from its own source, so each can be cancelled
            // independently.
            StartRecordingSchedulerThread(this.recordingSchedulerCancelTokenSource.Token);
            StartLocalPreviewThread(this.localPreviewCancelTokenSource.Token);
            StartSrtUnicastIPChangeMonitorThread(this.srtUnicastIPChangeMonitorCancelTokenSource.Token);

            SetupDeviceNetChannel();
        }

        public event EventHandler<InputSignalChangedEventArgs> InputSignalChanged;
        public event EventHandler<StreamerEventArgs> NetServerStateChanged;
        public event EventHandler<StreamerActionEventArgs> StreamActionChanged;
        public event EventHandler<RecorderEventArgs> RecorderStateChanged;
        public event EventHandler<AudioSettingsOverrideEventArgs> AudioSettingsOverridden;
        public event EventHandler<UpdatePipelineEventArgs> UpdateSettingsChangedAutonomously;
        public event EventHandler<PassthroughEventArgs> PassthroughChanged;

        /// <summary>
        /// The analog and microphone inputs are always accepted because their format is fixed by
        /// the device. For other ports, a null parameter set means no usable signal. Otherwise the
        /// input must be mono or stereo, 16-bit, at one of the listed standard rates. For example,
        /// 2 channels, 16 bits and 44100 Hz is accepted, while 6 channels, or 24 bits at 48000 Hz,
        /// is rejected.
        /// </summary>
        public bool IsAudioSignalCompatible(int capturePortIndex, AudioParameters audioParameters)
        {
            if (this.lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(capturePortIndex) ||
                (this.lowLevelFrontEnd.MicrophoneInputPortIndex == capturePortIndex))
            {
                return true;
            }
            if (audioParameters == null)
            {
                return false;
            }
            bool isCompatible = true;
            // The checks are ordered, and the first failing one decides the result. The outcome is
            // the same in any order, since every branch only clears the flag.
            if (audioParameters.ChannelCount > 2)
            {
                isCompatible = false;
            }
            else if (audioParameters.SampleSize != 16)
            {
                isCompatible = false;
            }
            else if ((audioParameters.SamplingRate != 8000) &&
                     (audioParameters.SamplingRate != 11025) &&
                     (audioParameters.SamplingRate != 12000) &&
                     (audioParameters.SamplingRate != 16000) &&
                     (audioParameters.SamplingRate != 22050) &&
                     (audioParameters.SamplingRate != 24000) &&
                     (audioParameters.SamplingRate != 32000) &&
                     (audioParameters.SamplingRate != 44100) &&
                     (audioParameters.SamplingRate != 48000) &&
                     (audioParameters.SamplingRate != 88200) &&
                     (audioParameters.SamplingRate != 96000))
            {
                isCompatible = false;
            }
            return (isCompatible);
        }

        /// <summary>
        /// copies the storage into internal data and set timepstamp specially for RN respose
        /// </summary>
        /// <param name="storageUsages">arrary of storageusages</param>
        public void UpdateStorageInfo(StorageUsage[] storageUsages)
        {
            storageInfoLock.EnterWriteLock();
            try
            {
                // The array is cloned so that later changes to the caller's array do not affect
                // the stored usages read under the read lock. The timestamp uses monotonic time,
                // so it is unaffected by wall-clock changes.
                this.storageUsages = (StorageUsage[])storageUsages.Clone();
                this.lastStorageInfoUpdateTime = LowLevelFrontEnd.GetMonotonicTime();

            }
            finally
            {
                storageInfoLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Applies the specified pipeline configuration.
        /// </summary>
        /// <param name="pipeline">The pipeline to apply.</param>
        /// <param name="localPreview">The pipeline to apply for the local preview.</param>
        /// <param name="networkShareCredentials">The recorder network share credentials (can be null).</param>
        /// <param name="isRecordingSupported">Indicates if recording is supported.</param>
        /// <param name="disableRecording">Allows to force disabling recording.</param>
        /// <param name="ethernetInterface1">Network interface for External LAN. Null string indicates no passthrough.</param>
        /// <param name="ethernetInterface2">Network interface for Private LAN. Null string indicates no passthrough.</param>
        /// <param name="localChanges">true if there are local changes</param>
        /// <returns>The result of the operation.</returns>
        public async Task<AggregateResult> ApplyChangesAsync(Pipeline pipeline,
                                                             EncoderLocalPreview localPreview,
                                                             Dictionary<string, Credentials> networkShareCredentials,
                                                             Dictionary<string, Credentials> streamCredentials,
                                                             bool isRecordingSupported,
                                                             bool disableRecording,
                                                             EthernetInterfaceInformation ethernetInterface1,
                                                             EthernetInterfaceInformation ethernetInterface2,
                                                             bool localChanges)
        {
            using (await this.pipelineChangeAsyncLock.LockAsync().ConfigureAwait(false))
            {
                // All configuration changes are serialized through this lock. ApplyChangesInternal
                // runs synchronously while the lock is held.
                return (this.ApplyChangesInternal(pipeline, localPreview, networkShareCredentials, streamCredentials, localChanges, isRecordingSupported, disableRecording, ethernetInterface1, ethernetInterface2));
            }
        }

        public async Task<QUALETRO.Types.ModuleStatistics[]> GetModuleStatisticsAsync(CancellationToken cancelToken)
        {
            // The cancel token cancels only the wait for the lock. Once the lock is held, the
            // native statistics calls run to completion.
            using (await this.pipelineChangeAsyncLock.LockAsync(cancelToken).ConfigureAwait(false))
            {
                // Using an intermediate List rather than a LinQ collection initializer argument to work
                // around a Resharper bug, which incorrectly suggests that the argument is not required.

                List<IModule> modulesOfInterest = new List<IModule>(from m in this.currentFunctionalPipeline.Modules
                                                                    where ((m is VideoCapture) ||
                                                                           (m is AudioCapture) ||
                                                                           (m is AnalogAudioCapture) ||
                                                                           (m is MicrophoneCapture) ||
                                                                           (m is AVProcessor && this.xmslInstanceDataByModuleID.ContainsKey(m.ModuleID)) ||
                                                                            StreamerHelper.IsAStreamerModule(m) ||
                                                                            Pipeline.IsANetReceiverModule(m) ||
                                                                           (m is AnalogAudioOutput))
                                                                    select m);

                List<ModuleStatistics> idAndStats = new List<ModuleStatistics>();

                foreach (IModule module in modulesOfInterest)
                {
                    XmslModuleData moduleData;

                    // Modules that have no native instance are skipped silently. The same happens
                    // when the native stats call fails, so the returned array can be shorter than
                    // the number of modules of interest.
                    if (this.xmslInstanceDataByModuleID.TryGetValue(module.ModuleID, out moduleData))
                    {
                        NativeMethods.Xmsl_ModuleStats pStats = new NativeMethods.Xmsl_ModuleStats();

                        if (NativeMethods.Xmsl_GetModuleStats(moduleData.Handle, ref pStats) == LowLevelReturnCode.Ok)
                        {
                            idAndStats.Add(new QUALETRO.Types.ModuleStatistics()
                            {
                                ModuleID = module.ModuleID,
                                TimeSinceModuleStart = (long)Math.Min(long.MaxValue, pStats.m_uiTimeUsec),
                                BuffersProcessedCount = (long)Math.Min(long.MaxValue, pStats.m_uiBufferCount),
                                BytesProcessedCount = (long)Math.Min(long.MaxValue, pStats.m_uiByteCount),
                                ModuleType = GetXMSLModuleTypeFromPipelineModule(module.GetType()),
                                SrtStatistics = pStats.m_oSrtStats.ToManaged()
                            });
                        }
                    }
                }

                return idAndStats.ToArray();
            }
        }

        /// <summary>
        /// Gets information on the current settings and operational state of the indicated video input.
        /// </summary>
        /// <param name="portIndex">The port index of the desired video input.</param>
        /// <param name="cancelToken">Controls asynchronous cancellation.</param>
        /// <returns>The signal, start state, stream and recording information of the video input.</returns>           
        public virtual async Task<VideoInputInfo> GetVideoInputInfo(uint portIndex, CancellationToken cancelToken)
        {
            using (await this.pipelineChangeAsyncLock.LockAsync(cancelToken).ConfigureAwait(false))
            {
                VideoInputInfo videoInputInfo = new VideoInputInfo()
                {
                    IsVideoPresent = false,
                    VideoMode = new VideoMode(),
                    IsAudioPresent = false,
                    AudioParameters = new AudioParameters(),
                    IsStarted = false,
                    StreamDescriptions = new List<string>(),
                    RecordingDescriptions = new List<string>()
                };

                // Search in the functional pipeline, whether or not a video capture having the indicated port index.
                var videoCaptureEntry = this.currentFunctionalPipeline.Modules.FirstOrDefault(m => m is VideoCapture &&
                                                                                                  ((VideoCapture)m).PortIndex == portIndex);

                VideoCapture videoCapture = videoCaptureEntry as VideoCapture;

                // A capture that was requested but left out of the functional pipeline, for
                // example because it was stopped, is still reported from the last requested
                // pipeline. In that case IsStarted reflects its requested UserAction.
                if (videoCapture == null && this.pipelinePassedToApply != null)
                {
                    // Search in the full, requested pipeline, whether or not a video capture having the indicated port index.
                    videoCaptureEntry = this.pipelinePassedToApply.Modules.FirstOrDefault(m => m is VideoCapture &&
                                                                                              ((VideoCapture)m).PortIndex == portIndex);
                    videoCapture = videoCaptureEntry as VideoCapture;
                }

                if (videoCapture != null)
                {
                    // Get present video signal information on the indicated port, if present. Otherwise, it will remain
                    // initialized to not-present information. The lock is necessary doing writes from other threads.

                    using (this.inputSignalInfoAsyncLock.Lock())
                    {
                        InputSignalInfo inputSignalInfo;

                        // Get present video signal information on the indicated port, so to fill consistently videoInputInfo.

                        if (this.inputSignalInfoByPortIndex.TryGetValue((int)portIndex, out inputSignalInfo) == true)
                        {
                            videoInputInfo.IsVideoPresent = inputSignalInfo.IsVideoPresent;
                            videoInputInfo.IsAudioPresent = inputSignalInfo.IsAudioPresent;

                            if (videoInputInfo.IsVideoPresent == true)
                            {
                                // The cloned values keep callers from holding the dictionary entry
                                // that signal-change handlers overwrite. If the parameters or mode
                                // are null, the field becomes null rather than keeping its empty
                                // default.
                                videoInputInfo.VideoMode = (inputSignalInfo.VideoParameters?.Mode?.DeepClone()) as VideoMode;
                            }
                            if (videoInputInfo.IsAudioPresent == true)
                            {
                                videoInputInfo.AudioParameters = (inputSignalInfo.AudioParameters?.DeepClone()) as AudioParameters;
                            }
                        }
                    }

                    videoInputInfo.IsStarted = videoCapture.Settings.UserAction == UserAction.Start;

                    // Only the path capture, processor source, AV processor, encoder, streamer or
                    // recorder is walked. Outputs attached any other way are not described. Only
                    // modules with a UserAction of Start are listed.
                    foreach (var output in videoCapture.Outs)
                    {
                        var vps = output as VideoProcessorSource;
                        if ((vps != null) && (vps.Out != null))
                        {
                            AVProcessor avp = vps.Out as AVProcessor;
                            if (avp != null)
                            {
                                foreach (var avpOut in avp.Outs)
                                {
                                    Encoder encoder = avpOut as Encoder;
                                    if (encoder != null)
                                    {
                                        foreach (var encoderOut in encoder.Outs)
                                        {
                                            if (StreamerHelper.IsAStreamerModule(encoderOut))
                                            {
                                                Streamer<MPEG2TSSettings> mpeg2tsStreamer;
                                                if ((mpeg2tsStreamer = encoderOut as Streamer<MPEG2TSSettings>) != null)
                                                {
                                                    if ((mpeg2tsStreamer != null) && (mpeg2tsStreamer.Settings.UserAction == UserAction.Start))
                                                    {
                                                        videoInputInfo.StreamDescriptions.Add("udp://" + mpeg2tsStreamer.Settings.MulticastAddress + ":" + mpeg2tsStreamer.Settings.BasePort);
                                                    }
                                                }
                                                else
                                                {
                                                    Streamer<RTPSettings> rtpStreamer;
                                                    if ((rtpStreamer = encoderOut as Streamer<RTPSettings>) != null)
                                                    {
                                                        if ((rtpStreamer != null) && (rtpStreamer.Settings.UserAction == UserAction.Start))
                                                        {
                                                            videoInputInfo.StreamDescriptions.Add("rtp://" + rtpStreamer.Settings.MulticastAddress + ":" + rtpStreamer.Settings.BasePort);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Streamer<HLSSettings> hlsStreamer;
                                                        if ((hlsStreamer = encoderOut as Streamer<HLSSettings>) != null)
                                                        {
                                                            if ((hlsStreamer != null) && (hlsStreamer.Settings.UserAction == UserAction.Start))
                                                            {
                                                                string ip = this.unitIPAddress.GetUnitAddress(hlsStreamer.Settings.NetworkInterface);
                                                                TryResolveStreamSourceHostname(encoderOut, ref ip);
                                                                videoInputInfo.StreamDescriptions.Add("http://" + ip + ":live/" + hlsStreamer.Settings.HlsMaster + ".html");
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Streamer<RTSPSettings> rtspStreamer;
                                                            if ((rtspStreamer = encoderOut as Streamer<RTSPSettings>) != null)
                                                            {
                                                                if ((rtspStreamer != null) && (rtspStreamer.Settings.UserAction == UserAction.Start))
                                                                {
                                                                    string ip = this.unitIPAddress.GetUnitAddress(rtspStreamer.Settings.NetworkInterface);
                                                                    TryResolveStreamSourceHostname(encoderOut, ref ip);
                                                                    // For RTSP, only the address is added, with no
                                                                    // scheme, port or path.
                                                                    videoInputInfo.StreamDescriptions.Add(ip);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Recorder recorder;
                                                if ((recorder = encoderOut as Recorder) != null)
                                                {
                                                    if ((recorder != null) && (recorder.Settings.UserAction == UserAction.Start))
                                                    {
                                                        // The recorder description has the form
                                                        // path/prefix(format) followed by either "FMP4=on "
                                                        // or a single space, so it always ends with a space.
                                                        videoInputInfo.RecordingDescriptions.Add(recorder.Settings.RecordingPath + "/" +
                                                                                                 recorder.Settings.FileNamePrefix +
                                                                                                 "(" + recorder.Settings.FileFormat + ")" +
                                                                                                 (recorder.Settings.Fmp4Requested? "FMP4=on ":" "));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return videoInputInfo;
            }
        }

        /// <summary>
        /// Grabs the frame from the indicated input and writes it to the specified file, in the specified format.
        /// </summary>
        /// <param name="portIndex">The port index of the desired video capture.</param>
        /// <param name="filePath">The file path of the image file to create.</param>
        /// <param name="imageFileFormat">The format in which the file is to be saved.</param>
        /// <returns>0, on success.</returns>           
        public Result GrapVideoInputFrame(int portIndex, string filePath, ImageFileFormat imageFileFormat)
        {
            ResultValue result = ResultValue.Success;
            // This is a blocking lock, unlike the async getters. Calling it from a thread that
            // already holds pipelineChangeAsyncLock would deadlock, because AsyncLock is not
            // reentrant.
            using (this.pipelineChangeAsyncLock.Lock())
            {
                // Search in the functional pipeline, whether or not a video capture having the indicated port index.
                VideoCapture videoCapture = this.currentFunctionalPipeline.Modules.FirstOrDefault(m => m is VideoCapture &&
                                                                                                      ((VideoCapture)m).PortIndex == portIndex) as VideoCapture;
                if (videoCapture != null)
                {
                    XmslModuleData videoCaptureData;

                    if (this.xmslInstanceDataByModuleID.TryGetValue(videoCapture.ModuleID, out videoCaptureData) == true)
                    {
                        // The native call grabs the next frame, not a buffered one, so it can wait
                        // for a frame to arrive while the pipeline lock is held.
                        if (NativeMethods.Xmsl_WriteNextFrameToImageFile(videoCaptureData.Handle, filePath, imageFileFormat.ToNative(), true) == LowLevelReturnCode.Ok)
                            result = ResultValue.Success;
                        else
                            result = ResultValue.LowLevelFailed;
                    }
                    else
                    {
                        result = ResultValue.LookupFailed;
                    }
                }
                else
                {
                    result = ResultValue.LookupFailed;
                }
            }
            return (new Result(result, "PipelineController"));
        }

        /// <summary>
        /// Stops all modules from a device or just one
        /// </summary>
        /// <param name="moduleID">module ID to identify a module or allModules to stop all modules</param>
        /// <param name="userAction">desired user action</param>
        /// <returns> a result structure indicating success or error </returns>
        public Result SetUserAction(Guid moduleID, UserAction userAction)
        {
            bool found = false;
            ResultValue outResultValue = ResultValue.Success;
            // SetUserAction works on a deep clone so that currentFunctionalPipeline is not changed
            // until the whole pipeline has been re-applied. If the module is not found or apply is
            // skipped, the live pipeline stays untouched. The lock is held from the clone through
            // the apply, so no other pipeline change can land in between and be undone.
            using var pipelineLock = this.pipelineChangeAsyncLock.Lock();    // Avoid concurrent modifications.
            QUALETRO.Types.Pipeline pipeline = this.currentFunctionalPipeline.DeepClone() as QUALETRO.Types.Pipeline;

            // Look for the module in the pipeline and change the indicated user action on it.
            foreach (IModule module in pipeline.Modules)
            {
                if (module.ModuleID == moduleID)
                {
                    found = true;
                    Recorder recorder;

                    if ((recorder = module as Recorder) != null)
                    {
                        recorder.Settings.UserAction = userAction;
                    }
                    else
                    {
                        Streamer<RTSPSettings> rtspStreamer;
                        if ((rtspStreamer = module as Streamer<RTSPSettings>) != null)
                        {
                            rtspStreamer.Settings.UserAction = userAction;
                        }
                        else
                        {
                            Streamer<RTPSettings> rtpStreamer;
                            if ((rtpStreamer = module as Streamer<RTPSettings>) != null)
                            {
                                rtpStreamer.Settings.UserAction = userAction;
                            }
                            else
                            {
                                Streamer<MPEG2TSSettings> mpeg2tsStreamer;
                                if ((mpeg2tsStreamer = module as Streamer<MPEG2TSSettings>) != null)
                                {
                                    mpeg2tsStreamer.Settings.UserAction = userAction;
                                }
                                else
                                {
                                    Streamer<SRTSettings> srtStreamer;
                                    if ((srtStreamer = module as Streamer<SRTSettings>) != null)
                                    {
                                        srtStreamer.Settings.UserAction = userAction;
                                    }
                                    else
                                    {
                                        Streamer<HLSSettings> hlsStreamer;
                                        if ((hlsStreamer = module as Streamer<HLSSettings>) != null)
                                        {
                                            hlsStreamer.Settings.UserAction = userAction;
                                        }
                                        else
                                        {
                                            Streamer<RTMPSettings> rtmpStreamer;
                                            if ((rtmpStreamer = module as Streamer<RTMPSettings>) != null)
                                            {
                                                rtmpStreamer.Settings.UserAction = userAction;
                                            }
                                            else
                                            {
                                                // Only recorders and the listed streamer kinds carry
                                                // a UserAction that can be toggled here. A matching
                                                // ID on any other module type is reported as
                                                // SettingsNotFound, even though the ID exists.
                                                found = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Module IDs are treated as unique, so the search stops at the first match
                    // whether or not its type qualified.
                    break;
                }
            }

            // Apply the change in the device.
            if (found == true)
            {
                // Applying this way, we avoid using pipelinePassedToApply, which would result in stopping
                // other units and sensors that are "Start", if they depend on the entire pipeline application to start (or stop).
                // Note: MarkApplyChangesComplete() schedules the recorder on start and stop, accordingly
                this.ApplyChangesInternal(pipeline, this.localPreviewPassedToApply, null, null,
                    true, this.isRecordingSupported, this.disableRecording,
                    this.ethernetInterface1, this.ethernetInterface2);

                // Forward accepted changes.
                this.UpdateSettingsChangedAutonomously?.Invoke(this, new UpdatePipelineEventArgs(pipeline));
            }
            else
            {
                outResultValue = ResultValue.LookupFailed;
            }
            return new Result(outResultValue, "SetUserAction");            
        }

        /// <summary>
        /// Gets from a device or just one module, the user action value.
        /// </summary>
        /// <param name="moduleID">module ID to identify a module.</param>
        /// <returns> a result structure indicating success or error </returns>
        public Tuple<Result, UserAction> GetUserAction (Guid moduleID)
        {
            bool found = false;
            ResultValue outResultValue = ResultValue.Success;
            UserAction outUserAction = UserAction.Stop;


            // Look for the module in the pipeline and see which is the user action
            foreach (IModule module in this.currentFunctionalPipeline.Modules)
            {
                if (module.ModuleID == moduleID)
                {
                    found = true;
                    Recorder recorder;

                    if ((recorder = module as Recorder) != null)
                    {
                        outUserAction = recorder.Settings.UserAction;
                    }
                    else
                    {
                        Streamer<RTSPSettings> rtspStreamer;
                        if ((rtspStreamer = module as Streamer<RTSPSettings>) != null)
                        {
                            outUserAction = rtspStreamer.Settings.UserAction;
                        }
                        else
                        {
                            Streamer<RTPSettings> rtpStreamer;
                            if ((rtpStreamer = module as Streamer<RTPSettings>) != null)
                            {
                                outUserAction = rtpStreamer.Settings.UserAction;
                            }
                            else
                            {
                                Streamer<MPEG2TSSettings> mpeg2tsStreamer;
                                if ((mpeg2tsStreamer = module as Streamer<MPEG2TSSettings>) != null)
                                {
                                    outUserAction = mpeg2tsStreamer.Settings.UserAction;
                                }
                                else
                                {
                                    Streamer<SRTSettings> srtStreamer;
                                    if ((srtStreamer = module as Streamer<SRTSettings>) != null)
                                    {
                                        outUserAction = srtStreamer.Settings.UserAction;
                                    }
                                    else
                                    {
                                        Streamer<HLSSettings> hlsStreamer;
                                        if ((hlsStreamer = module as Streamer<HLSSettings>) != null)
                                        {
                                            outUserAction = hlsStreamer.Settings.UserAction;
                                        }
                                        else
                                        {
                                            Streamer<RTMPSettings> rtmpStreamer;
                                            if ((rtmpStreamer = module as Streamer<RTMPSettings>) != null)
                                            {
                                                outUserAction = rtmpStreamer.Settings.UserAction;
                                            }
                                            else
                                            {
                                                // A module that matches the ID but has no user
                                                // action reports SettingsNotFound, and outUserAction
                                                // stays at its default of Stop.
                                                found = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    break;
                }
            }

            if (found == false)
            {
                outResultValue = ResultValue.LookupFailed;
            }

            return new Tuple<Result, UserAction> (new Result(outResultValue, "GetUserAction"), outUserAction);
        }
    }
}
