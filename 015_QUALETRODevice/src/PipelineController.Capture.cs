/*
 * Builds XMSL links from a capture or processor source to the streamer and recorder modules behind
 * each encoder, and creates capture modules in the functional pipeline.
 * ConnectDownstreamXMSLModules walks processor outputs to encoders, then encoder outputs to
 * destinations. For each destination it picks a video link (input 0) or an audio link (input 1) by
 * the source type, fills the link parameters, and calls Xmsl_ConnectModule. Each successful link
 * is appended to xmslConnections, which the duplicate check and GetFreeInputPortIndex read back.
 * The creation methods add deep clones to currentFunctionalPipeline and create their XMSL
 * counterparts. Every method gathers per-item Results and collapses them into one AggregateResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using Utilities.Internal.Shared;

using QUALETRO.Types;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        /// <summary>
        /// Connects to downstream modules of a given source module.
        /// </summary>
        /// <param name="processor">Processor module</param>
        /// <param name="sourcePipelineModule">Source module.</param>
        /// <param name="linkSourceHandle">The XMSL source handle</param>
        /// <param name="videoLinkParameters">Link parameters to apply when connecting a video module.</param>
        /// <param name="audioLinkParameters">Link parameters to apply when connecting an audio module.</param>
        /// <returns>An object of type <see cref="AggregateResult"/>.</returns>
        private AggregateResult ConnectDownstreamXMSLModules(AVProcessor processor, IModule sourcePipelineModule, ulong linkSourceHandle, ref NativeMethods.Xmsl_ModLinkVideoParam videoLinkParameters, ref NativeMethods.Xmsl_ModLinkAudioParam audioLinkParameters)
        {
            // Receives one Result per output or destination that is skipped, linked or failed, so
            // a single bad entry does not stop the rest of the walk. The list is collapsed into
            // the returned AggregateResult at the end.
            List<Result> aggregatedResult = new List<Result>();

            // Only capture modules or an AVProcessor may act as the link source. Any other type is
            // rejected with OperationInvalid before any XMSL call is made.
            if (!Pipeline.IsACaptureModule(sourcePipelineModule) && !(sourcePipelineModule is AVProcessor))
            {
                string outStr = $"{sourcePipelineModule.GetType().Name} not accepted as source pipeline module";
                Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                return new AggregateResult(ResultValue.OperationInvalid, nameof(ConnectDownstreamXMSLModules), outStr);
            }

            // An audio capture on a device with audio disabled is not treated as an error. It
            // returns SuccessNoChange, so callers see that there was nothing to do.
            if (Pipeline.IsAnAudioCaptureModule(sourcePipelineModule) && !isAudioEnabledOnDevice)
            {
                string outStr = $"{sourcePipelineModule.GetType().Name} is an audio source pipeline module but audio is disabled on the device";
                Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                return new AggregateResult(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), outStr);
            }

            // Each cast is null unless the source is of that type. The three results then decide
            // how the audio format is obtained further down.
            var audioCapture = sourcePipelineModule as AudioCapture;
            var analogAudioCapture = sourcePipelineModule as AnalogAudioCapture;
            var microphoneCapture = sourcePipelineModule as MicrophoneCapture;
            AudioParameters audioParameters = null;

            // When the source is not itself an audio capture (for example an AVProcessor), the
            // first upstream root module that is an audio capture supplies the audio format. If
            // there is no such root, all three stay null and audioParameters stays null.
            if (audioCapture == null && analogAudioCapture == null && microphoneCapture == null)
            {
                //The source is not an audio capture: look for the audio capture feeding it
                var upstreamRootModules = new List<IModule>();
                GetUpstreamRootModules(sourcePipelineModule, upstreamRootModules);
                var upstreamAudioCapture = upstreamRootModules.FirstOrDefault(m => Pipeline.IsAnAudioCaptureModule(m));
                audioCapture = upstreamAudioCapture as AudioCapture;
                analogAudioCapture = upstreamAudioCapture as AnalogAudioCapture;
                microphoneCapture = upstreamAudioCapture as MicrophoneCapture;
            }

            // audioParameters is only filled from an AudioCapture here. Analog and microphone
            // sources get their format later, inside the audio branch, from configured formats.
            if (audioCapture != null)
            {
                // In fail-safe mode the expected format comes from settings instead of the live
                // signal. This way the audio link can be sized even when no signal is present.
                if (audioCapture.Settings.FailSafeAudioEnabled)
                {
                    GetSamplingParametersFromFormat(audioCapture.Settings.ExpectedAudioSamplingFormat, out int expectedSamplingRate, out int expectedSampleSize, out int expectedChannelCount);
                    audioParameters = new AudioParameters
                    {
                        ChannelCount = expectedChannelCount,
                        SampleSize = expectedSampleSize,
                        SamplingRate = expectedSamplingRate
                    };
                }
                else
                {
                    // inputSignalInfoByPortIndex is read under inputSignalInfoAsyncLock. A missing
                    // port entry or null AudioParameters leaves audioParameters null, which sends
                    // analog and microphone sources to the fallback format below.
                    using (inputSignalInfoAsyncLock.Lock())
                    {
                        if (inputSignalInfoByPortIndex.TryGetValue(audioCapture.PortIndex, out var inputSignalInfo))
                        {
                            audioParameters = inputSignalInfo.AudioParameters?.DeepClone() as AudioParameters;
                        }
                    }
                }
            }

            // Processor outputs must be encoders. A null or non-encoder entry is logged as
            // LowLevelFailed and the loop moves on to the next output.
            foreach (var sourceModule in processor.Outs)
            {
                if (sourceModule == null)
                {
                    string outStr = $"AVProcessor #{processor.ModuleID} output is null!";
                    Log.Error(outStr, nameof(ConnectDownstreamXMSLModules));
                    aggregatedResult.Add(new Result(ResultValue.LowLevelFailed, nameof(ConnectDownstreamXMSLModules), outStr));
                    continue;
                }

                var encoder = sourceModule as Encoder;
                if (encoder == null)
                {
                    string outStr = $"{sourceModule.GetType().Name} #{sourceModule.ModuleID} found attached to Processor #{processor.ModuleID} output which only accepts an Encoder module!";
                    Log.Error(outStr, nameof(ConnectDownstreamXMSLModules));
                    aggregatedResult.Add(new Result(ResultValue.LowLevelFailed, nameof(ConnectDownstreamXMSLModules), outStr));
                    continue;
                }

                // Filters by content type: a video-only encoder gets no audio-capture link, and an
                // audio-only encoder gets no link from a non-audio source. Both cases count as
                // SuccessNoChange for every destination behind that encoder.
                if (encoder.Settings.ContentTypesUsed == AVCombination.Video && Pipeline.IsAnAudioCaptureModule(sourcePipelineModule))
                {
                    string outStr = $"Trying to connect {sourcePipelineModule.GetType().Name} #{sourcePipelineModule.ModuleID} to modules downstream of Encoder {encoder.ModuleID}, but the encoder uses only Video. Skipping all connections downstream of this encoder...";
                    Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                    aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), outStr));
                    continue;
                }
                else if (encoder.Settings.ContentTypesUsed == AVCombination.Audio && !Pipeline.IsAnAudioCaptureModule(sourcePipelineModule))
                {
                    string outStr = $"Trying to connect {sourcePipelineModule.GetType().Name} #{sourcePipelineModule.ModuleID} to modules downstream of Encoder {encoder.ModuleID}, but the encoder uses only Audio. Skipping all connections downstream of this encoder...";
                    Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                    aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), outStr));
                    continue;
                }

                // Every output of the encoder is a candidate destination for this source's link.
                foreach (var destinationModule in encoder.Outs)
                {
                    if (destinationModule == null)
                    {
                        string outStr = $"AVEncoder #{encoder.ModuleID} has a null entry in its outputs!";
                        Log.Error(outStr, nameof(ConnectDownstreamXMSLModules));
                        aggregatedResult.Add(new Result(ResultValue.LowLevelFailed, nameof(ConnectDownstreamXMSLModules), outStr));
                        continue;
                    }

                    // Skips streamers whose UserAction is Stop, and HLS streamers whose ladder
                    // level is disabled. Comparing the nullable result with false means non-HLS
                    // streamers, which yield null, are not skipped by the second test.
                    if (StreamerHelper.IsAStreamerModule(destinationModule))
                    {
                        var streamingSettings = StreamerHelper.GetBaseSettings(destinationModule);
                        if (streamingSettings?.UserAction == UserAction.Stop || (streamingSettings as HLSSettings)?.LadderLevelSettings.IsEnabled == false)
                        {
                            string outStr = $"{destinationModule.GetType().Name} #{destinationModule.ModuleID} is stopped - skipping connection.";
                            Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                            aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), outStr));
                            continue;
                        }
                    }

                    // Only recorders and streamers can be linked. Their XMSL handle comes from
                    // xmslInstanceDataByModuleID; when no entry exists, the else branches report
                    // why.
                    if (destinationModule is Recorder || StreamerHelper.IsAStreamerModule(destinationModule))
                    {
                        if (xmslInstanceDataByModuleID.TryGetValue(destinationModule.ModuleID, out var destinationModuleData))
                        {
                            //When connecting audio capture to modules with audio and video inputs, XMSL needs to know the destination index of the link (audio input has index 1) to choose appropriate link buffer sizes
                            uint destinationInputIndex = (uint)(Pipeline.IsAnAudioCaptureModule(sourcePipelineModule) ? 1 : 0);
                            // A link with the same source handle, destination handle and input
                            // index already in xmslConnections is reported as already connected.
                            // Repeated calls are therefore idempotent; for example, a second
                            // audio-capture-to-recorder call finds index 1 and logs
                            // SuccessNoChange.
                            if (xmslConnections.Where(c => c.SourceHandle == linkSourceHandle && c.DestinationHandle == destinationModuleData.Handle && c.DestinationInputIndex == destinationInputIndex).FirstOrDefault() == null)
                            {
                                LowLevelReturnCode connectionResult;
                                // Stays false for audio links and for video links that do not meet
                                // the conditions below. It is stored with the connection record.
                                var consideredOptimalEncoderPipeline = false;

                                if (destinationInputIndex == 0) //When connecting a video module, the destination index is 0
                                {
                                    // A destination whose XMSL data says it takes no video is
                                    // skipped with SuccessNoChange, not treated as a failure.
                                    if (!destinationModuleData.ExpectsVideo)
                                    {
                                        string outStr = $"{destinationModule.GetType().Name} #{destinationModule.ModuleID} doesn't expect video - skipping connection.";
                                        Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                                        aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), outStr));
                                        continue;
                                    }
                                    // The link counts as optimal only when a VideoCapture feeds a
                                    // streamer and the encoder neither forces the output frame
                                    // size nor changes the pixel format. Enabling UsePixelFormat
                                    // with the capture's own PixelFormat still qualifies. An
                                    // AVProcessor source makes videoSource null, so the result is
                                    // false.
                                    var videoSource = sourcePipelineModule as VideoCapture;
                                    consideredOptimalEncoderPipeline = (videoSource != null) &&
                                                                       Pipeline.IsAStreamerModule(destinationModule)    &&         //The destination module is a Streamer
                                                                       !encoder.Settings.Video.UseFrameSize             &&         //The use of output frame size is disabled
                                                                       (!encoder.Settings.Video.UsePixelFormat          ||         //The use of output pixel format is disabled
                                                                       encoder.Settings.Video.PixelFormat == videoSource.Settings.PixelFormat);           //Or output pixel format has the same value as the capture one

                    // The order matters. Encoder settings are written first, then the GOP
                    // override, then the HLS fail-safe scale type, because each later call
                    // overwrites fields the earlier one set. videoLinkParameters is passed by ref,
                    // so the changes carry over to the next destination and back to the caller.
                    NativeConverters.UpdateLinkParameters(ref videoLinkParameters, 
                                                    encoder.Settings.Video, 
                                                    consideredOptimalEncoderPipeline);

                    //it will overwrite values whether they come from settings or not
                    UpdateEncoderTemporalIFrameInterval(ref encoder, ref videoLinkParameters);

                    //it may overwrite (add) values after automatic mode by hack
                    UpdateScalingModeForHlsStreamerInFailSafeMode(sourcePipelineModule, ref videoLinkParameters, destinationModule);

                    // The video link always targets input index 0 of the destination.
                    connectionResult = NativeMethods.Xmsl_ConnectModule(linkSourceHandle, destinationModuleData.Handle, destinationInputIndex, ref videoLinkParameters, IntPtr.Zero);
                }
                else //Try to connect the audio to the module
                {
                    // A destination that takes no audio is skipped with SuccessNoChange.
                    if (!destinationModuleData.ExpectsAudio)
                    {
                        string outStr = $"{destinationModule.GetType().Name} #{destinationModule.ModuleID} doesn't expect audio - skipping connection.";
                        Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                        aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), outStr));
                        continue;
                    }
                    // Constraints are enforced on this clone. The untouched encoder.Settings.Audio
                    // is compared against it below to report which values were overridden.
                    var audioSettings = encoder.Settings.Audio.DeepClone() as EncoderAudioSettings;

                    // The live or fail-safe signal format is used first. An ArgumentException from
                    // EnforceConstraints is swallowed, and the link is built from audioSettings as
                    // they stand.
                    if (audioParameters != null)
                    {
                        try
                        {
                            AudioEncodingConstraints.EnforceConstraints(audioSettings, audioParameters.SamplingRate, audioParameters.SampleSize, audioParameters.ChannelCount);
                        }
                        catch (System.ArgumentException) { }
                    }
                    else if (analogAudioCapture != null || microphoneCapture != null)
                    {
                        //No signal at that time
                        //then get the audio format from where it comes...
                        try
                        {
                            // Without signal parameters, the format is the microphone's configured
                            // SamplingFormat when present, otherwise the front end's preferred
                            // analog capture format, converted to managed form.
                            GetSamplingParametersFromFormat(microphoneCapture?.Settings.SamplingFormat ?? NativeConverters.ToManaged(lowLevelFrontEnd.PreferredAnalogInputCaptureFormat), out int audioSamplingRate, out int audioSampleSize, out int audioChannelCount);

                            AudioEncodingConstraints.EnforceConstraints(audioSettings, audioSamplingRate, audioSampleSize, audioChannelCount);
                        }
                        catch (System.ArgumentException) { }
                    }

                    // Raised for every audio link attempt that reaches this point, even when
                    // nothing changed; the flags tell subscribers what differs. For example, an
                    // encoder bitrate of 192000 lowered to 128000 gives IsAudioBitrateOverridden
                    // true with AudioBitrateOverride 128000.
                    AudioSettingsOverridden?.Invoke(this, new AudioSettingsOverrideEventArgs(new EncoderInformation
                    {
                        EncoderModuleID = encoder.ModuleID,   
                        IsAudioBitrateOverridden = encoder.Settings.Audio.Bitrate != audioSettings.Bitrate,
                        AudioBitrateOverride = audioSettings.Bitrate,
                        IsAudioAACProfileOverridden = encoder.Settings.Audio.Profile != audioSettings.Profile,
                        AudioAACProfileOverride = audioSettings.Profile
                    }));

                    // The port index comes from an AudioCapture source. Analog and microphone
                    // sources pass 0.
                    NativeConverters.UpdateLinkParameters(ref audioLinkParameters, audioSettings, audioCapture?.PortIndex ?? 0);

                    connectionResult = NativeMethods.Xmsl_ConnectModule(linkSourceHandle, destinationModuleData.Handle, destinationInputIndex, ref audioLinkParameters, IntPtr.Zero);
                }

                // Only successful links are recorded in xmslConnections. That list drives the
                // duplicate check above and the free-port search in GetFreeInputPortIndex.
                if (connectionResult == LowLevelReturnCode.Ok)
                {
                    string outStr = $"Xmsl_ConnectModule succeeded to connect {sourcePipelineModule.GetType().Name} {linkSourceHandle} #{sourcePipelineModule.ModuleID} -> {destinationModule.GetType().Name} {destinationModuleData.Handle} #{destinationModule.ModuleID} on port {destinationInputIndex} with link parameters [{(Pipeline.IsAnAudioCaptureModule(sourcePipelineModule) ? audioLinkParameters.ToString() : videoLinkParameters.ToString())}]";
                    Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                    aggregatedResult.Add(new Result(ResultValue.Success, nameof(ConnectDownstreamXMSLModules), outStr));

                    xmslConnections.Add(new XConnectionData
                    {
                        SourcePipelineModuleID = sourcePipelineModule.ModuleID,
                        SourceHandle = linkSourceHandle,
                        DestinationHandle = destinationModuleData.Handle,
                        DestinationInputIndex = destinationInputIndex,
                        OptimalEncoderPipeline = consideredOptimalEncoderPipeline
                    });
                }
                else
                {   string outStr = $"Xmsl_ConnectModule failed to connect {sourcePipelineModule.GetType().Name} {linkSourceHandle} #{sourcePipelineModule.ModuleID} -> {destinationModule.GetType().Name} {destinationModuleData.Handle} (pipeline module #{destinationModule.ModuleID}) on port {destinationInputIndex} with return code {connectionResult}. Link parameters: [{(Pipeline.IsAnAudioCaptureModule(sourcePipelineModule) ? audioLinkParameters.ToString() : videoLinkParameters.ToString())}]";
                    Log.Error(outStr, nameof(ConnectDownstreamXMSLModules));
                    // A failed link keeps the native return code in a LowLevelResult, so callers
                    // can tell XMSL errors from skipped links.
                    aggregatedResult.Add(new LowLevelResult(connectionResult, nameof(ConnectDownstreamXMSLModules), outStr));
                }
                        }
                        else
                        {
                            // The link already exists, so nothing is sent to XMSL and the outcome
                            // is SuccessNoChange.
                            string outStr = $"{sourcePipelineModule.GetType().Name} {linkSourceHandle} #{sourcePipelineModule.ModuleID} already connected to {destinationModule.GetType().Name} {destinationModuleData.Handle} on port {destinationInputIndex} (pipeline module #{destinationModule.ModuleID}).";
                            Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                            aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), outStr));
                        }
                    }
                    else if (destinationModule is Recorder) //Remote recording
                    {
                        var recorder = destinationModule as Recorder;
                        // A recorder without XMSL data gets a reason chosen in this order:
                        // stopped, not fed at its input, present in recoderIdsNetworkShareToken,
                        // or none of these. The first two count as no change; the last two report
                        // OperationFailed and InvalidParameters.
                        if (recorder.Settings.UserAction == UserAction.Stop)
                        {
                            string logStr = @"XMSL Connection: Recorder not connected because the recorder is not started.";
                            Log.Info(logStr, nameof(ConnectDownstreamXMSLModules));
                            aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), logStr)); // i.e.nothing to do, recorder not in ACTIVE state
                        }
                        else if (!IsRecorderFedAtInput(recorder))
                        {
                            string logStr = @"XMSL Connection: Recorder not connected because there is no active capture.";
                            Log.Info(logStr, nameof(ConnectDownstreamXMSLModules));
                            aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), logStr)); // i.e.nothing to do, no source capture active
                        }
                        else if (recoderIdsNetworkShareToken.ContainsKey(recorder.ModuleID))
                        {
                            string logStr = @"XMSL Connection: Recorder not connected because there is no active capture.";
                            Log.Info(logStr, nameof(ConnectDownstreamXMSLModules));
                            aggregatedResult.Add(new Result(ResultValue.OperationFailed, nameof(ConnectDownstreamXMSLModules), logStr));
                        }
                        else
                        {
                            string logStr = @"XMSL Connection: Recorder has no corresponding XMSL module handle - unable to connect to the remote recording location!";
                            Log.Info(logStr, nameof(ConnectDownstreamXMSLModules));
                            aggregatedResult.Add(new Result(ResultValue.InvalidParameters, nameof(ConnectDownstreamXMSLModules), logStr));
                        }
                    }
                    else if (StreamerHelper.IsAStreamerModule(destinationModule) && IsStreamSourceAddressUnavailable(destinationModule))
                    {
                        string outStr = "XMSL Connection: Streamer not connected because the selected network interface is not available.";
                        Log.Info(outStr, nameof(ConnectDownstreamXMSLModules));
                        aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(ConnectDownstreamXMSLModules), outStr)); // i.e.nothing to do, streamer network interface not available
                    }
                    else
                    {
                        string outStr = $"{destinationModule.GetType().Name} #{destinationModule.ModuleID} has no corresponding XMSL module handle - unable to connect!";
                        Log.Error(outStr, nameof(ConnectDownstreamXMSLModules));
                        aggregatedResult.Add(new Result(ResultValue.LowLevelFailed, nameof(ConnectDownstreamXMSLModules), outStr));
                    }
                }
                else
                {
                    // Encoder outputs other than a Recorder or a streamer are rejected with
                    // LowLevelFailed.
                    string outStr = $"{destinationModule.GetType().Name} #{destinationModule.ModuleID} found attached to Encoder #{encoder.ModuleID} output which only accepts Streamer<T> and Recorder module!";
                    Log.Error(outStr, nameof(ConnectDownstreamXMSLModules));
                    aggregatedResult.Add(new Result(ResultValue.LowLevelFailed, nameof(ConnectDownstreamXMSLModules), outStr));
                    continue;
                }
            }
        }

        // When AreAllSuccess accepts the list, the individual results are replaced by one Success.
        // Otherwise the full list is returned so callers see every outcome.
        if (AggregateResult.AreAllSuccess(aggregatedResult))
        {
            return new AggregateResult(ResultValue.Success, nameof(ConnectDownstreamXMSLModules));
        }
        else
        {
            return new AggregateResult(aggregatedResult);
        }
    }

    /// <summary>
    /// When a HLS Streamer is connected to an Encoder in Auto Mode, XMSL calculates link parameters.
    /// But in Fail Safe Mode we need to set MP4 Bitrate Scaling Mode
    /// </summary>
    /// <param name="sourcePipelineModule">The input module in pipeline</param>
    /// <param name="modLinkVideo">The video link parameters used for current XMSL module linking</param>
    /// <param name="encoderOut">Considered connection destination for streaming (Streamer or Recorder or else)</param>
    private void UpdateScalingModeForHlsStreamerInFailSafeMode(IModule sourcePipelineModule
                                                              , ref NativeMethods.Xmsl_ModLinkVideoParam modLinkVideo
                                                              , IModule encoderOut)
    {
        // Only applies to an HLS streamer destination fed by an AVProcessor source with
        // InputFailSafe set. It ORs in the scale-type bit so XMSL uses m_eScaleType, leaving bits
        // set earlier intact.
        if (encoderOut is Streamer<HLSSettings>)
        {
            var avProcessor = sourcePipelineModule as AVProcessor;
            if (avProcessor?.Settings.InputFailSafe == true)
            {
                modLinkVideo.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bScaleType;
                modLinkVideo.m_eScaleType = NativeMethods.Xmsl_ScaleType.XmslScType_Fit;
            }
        }
    }

    /// <summary>
    /// When a streamer need to be sure to have I Frame in order to ensure a good viewer experience
    ///  - Set appropriate parameters in order to have a temporal gop equals to configured interval in seconds
    ///  - If processor input is not dynamic (set to VideoCapture one), it will take frame rate of the current video signal
    ///  - In any other case it will compute with frame rate of the processor
    /// </summary>
    /// <param name="encoderModule">Encoder module with GOP parameters</param>
    /// <param name="modLinkVideo">The video link parameters to set for XMSL module linking</param>
    private void UpdateEncoderTemporalIFrameInterval(ref Encoder encoderModule
                                                    , ref NativeMethods.Xmsl_ModLinkVideoParam modLinkVideo)
    {
        // A TemporalIFrameInterval of zero means no temporal interval is configured. The GOP
        // written from encoder settings is then kept as is.
        if (encoderModule.Settings.Video.GOP.TemporalIFrameInterval == 0)
        {
            //temporal value of IFrame interval is not set - so no hack
            return;
        }

        // The override only applies when the encoder is fed by an AVProcessor. With zero
        // VideoProcessorSource inputs, nothing is changed.
        var avProcessor = encoderModule.In as AVProcessor;
        if (avProcessor != null)
        {
            var nbVideoSources = avProcessor.Ins.Where(m => m is VideoProcessorSource)
                                                .Count();
            if (nbVideoSources > 1)
            {
                //we don't consider aspect of different frame rates of different connected input signals
                var frameRate = avProcessor.Settings.FrameRate;

                var iFrameInterval = new GroupOfPictures()
                {
                    //this way we will have the desired temporal interval
                    IFrameInterval = ((int)System.Math.Round(frameRate.AsDouble())) * encoderModule.Settings.Video.GOP.TemporalIFrameInterval,
                    PFrameInterval = encoderModule.Settings.Video.GOP.PFrameInterval
                };
                //and set desired IFrame interval in parameters for link
                modLinkVideo.m_oH264Encoding.m_oGop = NativeConverters.ToNative(iFrameInterval);
            }
            else if (nbVideoSources == 1)
            {
                //we need to take frame rate from video signal
                var @in = avProcessor.Ins.Where(m => m is VideoProcessorSource)
                                        .FirstOrDefault() as VideoProcessorSource;
                // With one source, the live signal frame rate of the VideoCapture behind it is
                // queried, waiting synchronously on the async call. The GOP is left untouched when
                // the source has no input, the input is not a VideoCapture, or no signal
                // parameters are returned.
                if (@in.In != null)
                {
                    var videoCapture = @in.In as VideoCapture;
                    if (videoCapture != null)
                    {
                        var videoSignalParameters = lowLevelFrontEnd.GetVideoInputSignalParametersAsync(videoCapture.PortIndex).Result;

                        if (videoSignalParameters != null)
                        {
                            var frameRate = videoSignalParameters.Mode.FrameRate;

                            var iFrameInterval = new GroupOfPictures()
                            {
                                //this way we will have the desired temporal interval
                                IFrameInterval = ((int)System.Math.Round(frameRate.AsDouble())) * encoderModule.Settings.Video.GOP.TemporalIFrameInterval,
                                PFrameInterval = encoderModule.Settings.Video.GOP.PFrameInterval
                            };
                            //and set desired IFrame interval in parameters for link
                            modLinkVideo.m_oH264Encoding.m_oGop = NativeConverters.ToNative(iFrameInterval);
                        }
                    }
                }
            }
        }
    }

        /// <summary>
        /// Gets the free input port (index) of a given compositor module.
        /// The port can be used to connect another video source in the compositor.
        /// </summary>
        /// <param name="compositorHandle">Compositor handle.</param>
        /// <param name="index">Index of the next available sink pad (zero means composition disabled).</param>
        /// <returns>True if port is retrieved, false otherwise.</returns>
        private bool GetFreeInputPortIndex(ulong compositorHandle, out uint index)
        {
            // Collects the input indices already used by recorded links into this compositor. Only
            // links made through ConnectModule calls that were recorded in xmslConnections count.
            var usedInputPortSet = new HashSet<uint>(xmslConnections.Where(c => c.DestinationHandle == compositorHandle).Select(c => c.DestinationInputIndex));

            // Searches indices 1 to 64 and returns the lowest unused one; 0 is never handed out.
            // For example, with {1, 2, 4} in use the result is 3. When all 64 are taken, the
            // method returns false with index uint.MaxValue.
            for (uint i = 1; i <= 64; ++i)
            {
                if (!usedInputPortSet.Contains(i))
                {
                    index = i;
                    return true;
                }
            }

            index = uint.MaxValue;
            return false;
        }

        /// <summary>
        /// Gets the unicast hostname from SRT settings.
        /// </summary>
        /// <param name="srtStreamer">The SRT streamer.</param>
        /// <returns>Unicast hostname if available, empty string otherwise</returns>
        private string GetUnicastHostNameFromSrtSettings(Streamer<SRTSettings> srtStreamer)
        {
            string[] addresses;
            string hostName = string.Empty;
            // Only unicast routing yields a host name; every other scheme returns an empty string.
            if (srtStreamer.Settings.RoutingScheme == RoutingScheme.Unicast)
            {
                bool isSuccessful;
                // The IPv6 flag selects both the address setting and the lookup family, so an IPv4
                // name is never resolved as IPv6 and vice versa.
                if (srtStreamer.Settings.IsNetworkInterfaceIPv6)
                {
                    hostName = srtStreamer.Settings.IPv6UnicastAddress;
                    isSuccessful = DnsHostLookupHelper.TryGetHostAddressesIPv6(hostName, out addresses);
                }
                else
                {
                    hostName = srtStreamer.Settings.UnicastAddress;
                    isSuccessful = DnsHostLookupHelper.TryGetHostAddressesIPv4(hostName, out addresses);
                }

                // Returns the configured host name, not a resolved address, and only when the
                // lookup succeeds with at least one address. A failed lookup returns empty without
                // logging here, while success with no addresses logs an error.
                if (isSuccessful)
                {
                    if ((addresses?.Length ?? 0) > 0)
                    {
                        return hostName;
                    }
                    else
                    {
                        Log.Error($@"Unable to resolve host addresses for {hostName}. No valid address.", nameof(GetUnicastHostNameFromSrtSettings));
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates capture modules and adds them to the current pipeline. The created modules are XMSL-mapped.
        /// </summary>
        /// <param name="modulesToCreate">Modules to create.</param>
        /// <param name="currentModuleByNewModuleID">Output dictionary mapping pipeline module IDs to the pipeline modules pointing to the XMSL counterpart associated to this pipeline module ID.</param>
        /// <returns>An object of type <see cref="AggregateResult"/>.</returns>
        private AggregateResult CreateCaptureModules(IEnumerable<IModule> modulesToCreate, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            var aggregatedResult = new List<Result>();

            foreach (var module in modulesToCreate)
            {
                // Each capture module is created separately, so one failure does not stop the
                // rest. Non-capture entries are recorded as LowLevelFailed.
                if (Pipeline.IsACaptureModule(module))
                {
                    aggregatedResult.Add(CreateThisCaptureModule(module as IOutModules, currentModuleByNewModuleID));
                }
                else
                {
                    string outStr = $"{module.GetType().Name} #{module.ModuleID} found in module list supposed to contain only Capture modules!";
                    Log.Error(outStr, nameof(CreateCaptureModules));
                    aggregatedResult.Add(new Result(ResultValue.LowLevelFailed, nameof(CreateCaptureModules), outStr));
                }
            }

            if (AggregateResult.AreAllSuccess(aggregatedResult))
            {
                return new AggregateResult(ResultValue.Success, nameof(CreateCaptureModules));
            }
            else
            {
                return new AggregateResult(aggregatedResult);
            }
        }

        /// <summary>
        /// Deep-clones a capture module into the current pipeline, maps it by ID and creates its
        /// XMSL counterpart.
        /// </summary>
        private Result CreateThisCaptureModule(IOutModules module, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            // A capture module that is not an IOutModules also arrives here as null through the
            // caller's cast, and it is reported as NullParameter.
            if (module == null)
            {
                Log.Error("passed-in module is null", nameof(CreateThisCaptureModule));
                return new Result(ResultValue.NullParameter, nameof(CreateThisCaptureModule));
            }
            else if (module is AudioCapture && !isAudioEnabledOnDevice)
            {
                string outstr = $"Xmsl_CreateModule() bypassed because audio  is disabled on device ({module.GetType().Name} {module.ModuleID})";
                return new Result(ResultValue.SuccessNoChange, nameof(CreateThisCaptureModule), outstr);
            }

            // The clone, not the caller's instance, is added to currentFunctionalPipeline and to
            // the map, and the XMSL module is created for it. The pipeline entry is added before
            // XMSL creation, so it remains even if that creation fails.
            var modClone = module.DeepClone() as IOutModules;

            currentFunctionalPipeline.Modules.Add(modClone);
            currentModuleByNewModuleID[modClone.ModuleID] = modClone;
            return CreateThisXMSLCaptureModule(modClone);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "need to log...")]
        private AggregateResult CreateXMSLCaptureModulesIfNeeded(IEnumerable<IModule> captureModules)
        {
            // Unlike CreateCaptureModules, modules here are neither cloned nor added to the
            // pipeline. Each capture is passed to CreateXMSLCaptureModuleIfNeeded.
            var aggregatedResult = new List<Result>();

            // check module type
            foreach (var module in captureModules)
            {
                if (Pipeline.IsACaptureModule(module))
                {
                    aggregatedResult.Add(CreateXMSLCaptureModuleIfNeeded(module as IOutModules));
                }
                else
                {
                    string outStr = $"Passed-in module is a {module.GetType().Name} - expected a Capture";
                    Log.Error(outStr, nameof(CreateXMSLCaptureModulesIfNeeded));
                    aggregatedResult.Add(new Result(ResultValue.LowLevelFailed, nameof(CreateXMSLCaptureModulesIfNeeded), outStr));
                }
            }

            // An empty input list gets an explicit SuccessNoChange, so the aggregate is never
            // built from an empty list.
            if (aggregatedResult.Count == 0)
            {
                aggregatedResult.Add(new Result(ResultValue.SuccessNoChange, nameof(CreateXMSLCaptureModulesIfNeeded)));
            }

            if (AggregateResult.AreAllSuccess(aggregatedResult))
            {
                return new AggregateResult(ResultValue.Success, nameof(CreateXMSLCaptureModulesIfNeeded));
            }
            else
            {
                return new AggregateResult(aggregatedResult);
            }
        }
    }
}
