/*
 * Two async event handlers react to input-port signal changes and to return codes reported by
 * native XMSL modules. They refresh the cached per-port signal metadata, tear down native modules
 * (including local-preview fail-safe modules) that no longer fit the input, and then re-run
 * ApplyChangesInternal with the stored pending pipeline. Pipeline edits in both handlers run under
 * pipelineChangeAsyncLock, so the handlers do not interleave with each other. Signal metadata is
 * guarded separately by inputSignalInfoAsyncLock, which is released before any pipeline work
 * starts. Per-port ignore flags let early detections complete
 * initialInputDetectionCompletionSource without touching the pipeline.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.Win32.SafeHandles;
using Nito.AsyncEx;
using QUALETRO.Types;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        #region Handlers For Input Port Events And Internal Errors

        /// <summary>
        /// Steps run in a fixed order: update the cached signal info, raise InputSignalChanged,
        /// consume any ignore flag, then tear down under the pipeline lock and reapply the pending
        /// pipeline.
        /// </summary>
        private async void InputSignalChangedHandlerAsync(object sender, InputSignalChangedEventArgs e)
        {
            Log.Info("Input signal changed: " + e, nameof(InputSignalChangedHandlerAsync));

            // DetectionPerformed says which kinds of detection this event carries, and only those
            // halves of the cached info are overwritten. For example, an event flagged Audio only
            // leaves IsVideoPresent and VideoParameters as they were.
            bool signalChangeTransitToAudioPresent = e.DetectionPerformed.HasFlag(AVCombination.Audio);
            bool signalChangeTransitToVideoPresent = e.DetectionPerformed.HasFlag(AVCombination.Video);

            // first, update metadata
            using (await this.inputSignalInfoAsyncLock.LockAsync().ConfigureAwait(false))
            {
                InputSignalInfo inputSignalInfo;

                // The first event for a port creates its cache entry, so later events for that
                // port update the same object.
                if (!inputSignalInfoByPortIndex.TryGetValue(e.InputPortIndex, out inputSignalInfo))
                {
                    this.inputSignalInfoByPortIndex[e.InputPortIndex] = inputSignalInfo = new InputSignalInfo() { InputPortIndex = e.InputPortIndex };
                }

                if (signalChangeTransitToAudioPresent)
                {
                    inputSignalInfo.IsAudioPresent = e.IsAudioSignalPresent;
                    inputSignalInfo.AudioParameters = e.AudioParameters;
                }

                if (signalChangeTransitToVideoPresent)
                {
                    inputSignalInfo.IsVideoPresent = e.IsVideoSignalPresent;
                    inputSignalInfo.VideoParameters = e.VideoParameters;
                }
            }

            // Raised after the cache is updated and its lock is released, and before the ignore
            // check, so subscribers hear about every change, including ignored ones.
            InputSignalChanged?.Invoke(this, e);

            // TryGetValue sets these to false when the port has no entry, so a port missing from
            // the ignore maps counts as not ignored.
            var ignoreVideoSignalChange = false;
            var ignoreAudioSignalChange = false;

            // Each flag is cleared on the first matching change, so only one video change and one
            // audio change per port are consumed this way.
            if (signalChangeTransitToVideoPresent &&
                this.videoSignalChangeIgnoreByPortIndex.TryGetValue(e.InputPortIndex, out ignoreVideoSignalChange) &&
                ignoreVideoSignalChange)
            {
                this.videoSignalChangeIgnoreByPortIndex[e.InputPortIndex] = false;
            }

            if (signalChangeTransitToAudioPresent &&
                this.audioSignalChangeIgnoreByPortIndex.TryGetValue(e.InputPortIndex, out ignoreAudioSignalChange) &&
                ignoreAudioSignalChange)
            {
                this.audioSignalChangeIgnoreByPortIndex[e.InputPortIndex] = false;
            }

            // If either kind was consumed, the whole event skips pipeline work, even when the
            // other kind in the same event was not flagged. Once no port in either map still holds
            // true, initial detection is completed. TrySetResult simply returns false if that
            // already happened.
            if (ignoreVideoSignalChange || ignoreAudioSignalChange)
            {
                if (!this.videoSignalChangeIgnoreByPortIndex.ContainsValue(true) &&
                    !this.audioSignalChangeIgnoreByPortIndex.ContainsValue(true))
                {
                    initialInputDetectionCompletionSource.TrySetResult(true);
                }

                return;
            }

            // critial section
            using (await pipelineChangeAsyncLock.LockAsync().ConfigureAwait(false))
            {
                // causing source restart
                if (signalChangeTransitToVideoPresent)
                {
                    // The capture module for this port comes from the current pipeline. The
                    // preview fail-safe capture is matched by its native port index, and it is
                    // null when there is no preview data.
                    var videoCapture = this.currentFunctionalPipeline.Modules.FirstOrDefault(m => (m as VideoCapture)?.PortIndex == e.InputPortIndex) as VideoCapture;
                    var xmslFailSafeModuleData = this.xmslPreviewData?.VideoCaptures.FirstOrDefault(m => m.Parameters.m_uiPortIndex == e.InputPortIndex);

                    if (videoCapture != null)
                    {
                        // For each VideoProcessorSource fed by this capture whose downstream
                        // module is an AVProcessor, the AVProcessor's fail-safe drawing source is
                        // started. This happens only when the capture is user-started and has a
                        // registered fail-safe, and always before the capture's native module is
                        // destroyed.
                        foreach (var module in videoCapture.Outs)
                        {
                            var vpSource = module as VideoProcessorSource;
                            IModule moduleRight = vpSource?.Out;

                            if (moduleRight != null)
                            {
                                var avProcessor = moduleRight as AVProcessor;

                                XmslModuleData xmslFailSafeData;

                                if (avProcessor != null &&
                                    videoCapture.Settings.UserAction == UserAction.Start &&
                                    this.xmslFailSafeByAVProcessorID.TryGetValue(avProcessor.ModuleID, out xmslFailSafeData))
                                {
                                    var returnCode = NativeMethods.Xmsl_StartSource(xmslFailSafeData.Handle);

                                    // A failed start is only logged, and the capture teardown
                                    // below still happens.
                                    if (returnCode == LowLevelReturnCode.Ok)
                                    {
                                        var message = $"Fail safe drawing module {xmslFailSafeData.Handle} for AVProcessor #{avProcessor.ModuleID} is started";
                                        Log.Info(message, nameof(InputSignalChangedHandlerAsync));
                                    }
                                    else
                                    {
                                        var message = $"Fail safe drawing module {xmslFailSafeData.Handle} for AVProcessor #{avProcessor.ModuleID} failed Start command with return code {returnCode}";
                                        Log.Error(message, nameof(InputSignalChangedHandlerAsync));
                                    }
                                }
                            }
                        }

                        // Only the native module is destroyed here; the rebuild comes from
                        // ApplyChangesInternal at the end of the handler when a pending pipeline
                        // exists.
                        this.DestroyXMSLModule(videoCapture);
                    }
                    else if (xmslFailSafeModuleData != null)
                    {
                        // With no capture module on this port in the pipeline, a preview fail-safe
                        // capture on the port is destroyed directly and removed from the preview
                        // cache.
                        NativeMethods.Xmsl_DestroyModule(xmslFailSafeModuleData.Handle);

                        this.LocalPreview_UpdateCacheWithModuleDestruction(xmslFailSafeModuleData.Handle);
                    }
                }

                if (signalChangeTransitToAudioPresent)
                {
                    var module = this.currentFunctionalPipeline.Modules.FirstOrDefault(m => (m as AudioCapture)?.PortIndex == e.InputPortIndex);
                    var xmslFailSafeModuleData = this.xmslPreviewData?.AudioCapture;
                    var currentParameters = default(NativeMethods.Xmsl_AudioParameters);

                    // Nothing is done in two cases, both only when the event carries no video
                    // detection. The first is when audio is lost and the preview audio capture has
                    // silence fail-safe enabled. The second is when audio is present and the
                    // running native module already reports the same sample rate, channel count,
                    // sample size and PCM flag. For example, running at 48000 Hz stereo and
                    // receiving 48000 Hz stereo with equal size and PCM returns early. The return
                    // also skips the reapply below.
                    if (((!signalChangeTransitToVideoPresent && !e.IsAudioSignalPresent && xmslFailSafeModuleData?.Parameters.m_bEnableSilenceFailsafe == true))
                        || (!signalChangeTransitToVideoPresent && e.IsAudioSignalPresent && module != null
                        && this.xmslInstanceDataByModuleID.TryGetValue(module.ModuleID, out var xmslInstance)
                        && NativeMethods.Xmsl_GetAudioParameters(xmslInstance.Handle, ref currentParameters) == LowLevelReturnCode.Ok
                        && currentParameters.m_uiSampleRate == e.AudioParameters.SamplingRate
                        && currentParameters.m_uiNbChannels == e.AudioParameters.ChannelCount
                        && currentParameters.m_uiSampleSize == e.AudioParameters.SampleSize
                        && currentParameters.m_bIsPcm == e.AudioParameters.IsPCM))
                    {
                        // do not do anything when silence fail safe module is opened or
                        // no change to audio input and audio source is running
                        return;
                    }
                    else
                    {
                        if (module != null)
                        {
                            // A missing AudioCapture or Settings counts as fail-safe disabled, so
                            // the native module is destroyed; with fail-safe enabled it is kept.
                            bool enableAudioFailSafe = (module as AudioCapture)?.Settings?.FailSafeAudioEnabled ?? false;

                            // module may recreate module from normal mode to silence fail safe mode if it supports so
                            if (!enableAudioFailSafe)
                            {
                                this.DestroyXMSLModule(module);
                            }
                        }
                        else
                        {
                            // The preview holds a single audio capture, so it is destroyed only
                            // when its port index matches the event's port.
                            if (xmslFailSafeModuleData?.Parameters.m_uiPortIndex == e.InputPortIndex)
                            {
                                NativeMethods.Xmsl_DestroyModule(xmslFailSafeModuleData.Handle);

                                this.LocalPreview_UpdateCacheWithModuleDestruction(xmslFailSafeModuleData.Handle);
                            }
                        }
                    }
                }

                // if transiting pipeline is not complete yet, wait for it to complete, then activate signal change
                if (this.pipelinePassedToApply != null)
                {
                    // The pending pipeline is reapplied with the arguments stored from the last
                    // apply, so modules destroyed above are recreated to match the new signal.
                    this.ApplyChangesInternal(this.pipelinePassedToApply, this.localPreviewPassedToApply, null, null, true, this.isRecordingSupported, this.disableRecording, this.ethernetInterface1, this.ethernetInterface2);
                }
            }
        }

        /// <summary>
        /// Maps the reporting native handle back to a pipeline module. Streamers and recorders are
        /// announced as stopped, destroyed and reapplied; for other modules the native module is
        /// destroyed, along with any matching preview fail-safe capture, before reapplying.
        /// </summary>
        private async void XMSLModuleReturnCodeHandlerAsync(object sender, XMSLModuleReturnCodeEventArgs e)
        {
            // critial section
            using (await pipelineChangeAsyncLock.LockAsync().ConfigureAwait(false))
            {
                // FirstOrDefault over the dictionary yields a default pair with key Guid.Empty
                // when no instance owns the handle, so unknown handles are ignored.
                var entry = this.xmslInstanceDataByModuleID.FirstOrDefault(p => p.Value.Handle == e.ModuleHandle);

                if (entry.Key != Guid.Empty)
                {
                    var module = this.currentFunctionalPipeline.Modules.FirstOrDefault(m => m.ModuleID == entry.Key);

                    if (module != null)
                    {
                        var isStopStreamerRequested = true;

                        // Gathers the streamer's provider name, encoder-side format, audio
                        // encoding and protocol to report it through NetServerStateChanged before
                        // teardown.
                        if (StreamerHelper.IsAStreamerModule(module))
                        {
                            string outputProvider = string.Empty;
                            StreamingProtocolSettingsBase streamSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                            if (streamSettings != null)
                            {
                                outputProvider = streamSettings.FriendlyName;
                            }
                            PixelFormat pixelFormat;
                            Size frameSize;
                            FrameRate frameRate;
                            GetStreamSettingsFromEncoderAndUp(module as IInModule, out pixelFormat, out frameSize, out frameRate);
                            var isAudioAvailable = false;
                            var aacProfile = AACProfile.Unknown;
                            GetAudioEncodingInfo((module as IInModule).In as Encoder, out isAudioAvailable, out aacProfile);

                            // Protocol starts as RTSP for any streamer type not matched below.
                            // Credentials are looked up only for RTSP, by path suffix, and for
                            // RTMP, by push location; a non-null result marks them as required.
                            var protocol = StreamingProtocol.RTSP;
                            var isCredentialRequired = false;
                            var isServerAvailable = true;
                            if (module is Streamer<RTSPSettings>)
                            {
                                protocol = StreamingProtocol.RTSP;
                                var streamer = module as Streamer<RTSPSettings>;
                                isCredentialRequired = (this.streamCredentials.RetrieveCredentials(streamer.Settings.PathSuffix) != null);
                            }
                            else if (module is Streamer<RTPSettings>)
                            {
                                protocol = StreamingProtocol.RTP;
                            }
                            else if (module is Streamer<RTMPSettings>)
                            {
                                protocol = StreamingProtocol.RTMP;
                                var streamer = module as Streamer<RTMPSettings>;
                                isCredentialRequired = (this.streamCredentials.RetrieveCredentials(streamer.Settings.PushLocation) != null);
                            }
                            else if (module is Streamer<MPEG2TSSettings>)
                            {
                                protocol = StreamingProtocol.MPEG2TS;
                            }
                            else if (module is Streamer<SRTSettings>)
                            {
                                protocol = StreamingProtocol.SRT;
                            }
                            else if (module is Streamer<HLSSettings>)
                            {
                                protocol = StreamingProtocol.HLS;
                            }

                            // The initial true is always replaced by the result of
                            // IsStreamSourceAddressUnavailable for this module.
                            isServerAvailable = this.IsStreamSourceAddressUnavailable(module);

                            // Frame size is taken from the cached native instance data and
                            // deep-cloned, and it is null when that data has no frame size.
                            this.NetServerStateChanged?.Invoke(this, new StreamerEventArgs(module.ModuleID, false, string.Empty, protocol,
                                string.Empty, outputProvider,
                                entry.Value?.FrameSize?.DeepClone() as Size, frameRate, pixelFormat, isAudioAvailable, aacProfile, isCredentialRequired, isServerAvailable));

                            // Streamers are removed with DestroyModule rather than
                            // DestroyXMSLModule. Clearing the flag keeps the generic teardown at
                            // the end from running a second time.
                            this.DestroyModule(module);
                            this.ApplyChangesInternal(this.pipelinePassedToApply, this.localPreviewPassedToApply, null, null, true, this.isRecordingSupported, this.disableRecording, this.ethernetInterface1, this.ethernetInterface2);
                            isStopStreamerRequested = false;
                        }
                        else if (module is Recorder)
                        {
                            // Recorders report IsRecordingScheduled from their settings and are
                            // then handled like streamers.
                            this.RecorderStateChanged?.Invoke(this, new RecorderEventArgs(module.ModuleID, false, (module as Recorder).Settings.IsRecordingScheduled));

                            this.DestroyModule(module);
                            this.ApplyChangesInternal(this.pipelinePassedToApply, this.localPreviewPassedToApply, null, null, true, this.isRecordingSupported, this.disableRecording, this.ethernetInterface1, this.ethernetInterface2);
                            isStopStreamerRequested = false;
                        }
                        else
                        {
                            // Capture modules also lose their preview fail-safe module on the same
                            // port, and they then fall through to the generic teardown below.
                            var videoCapture = module as VideoCapture;

                            if (videoCapture != null)
                            {
                                var xmslFailSafeModuleData = this.xmslPreviewData?.VideoCaptures.FirstOrDefault(m => m.Parameters.m_uiPortIndex == videoCapture.PortIndex);

                                if (xmslFailSafeModuleData != null)
                                {
                                    NativeMethods.Xmsl_DestroyModule(xmslFailSafeModuleData.Handle);

                                    this.LocalPreview_UpdateCacheWithModuleDestruction(xmslFailSafeModuleData.Handle);
                                }
                            }
                            else
                            {
                                var audioCapture = module as AudioCapture;

                                if (audioCapture != null)
                                {
                                    var xmslFailSafeModuleData = this.xmslPreviewData?.AudioCapture;

                                    if (xmslFailSafeModuleData?.Parameters.m_uiPortIndex == audioCapture.PortIndex)
                                    {
                                        NativeMethods.Xmsl_DestroyModule(xmslFailSafeModuleData.Handle);

                                        this.LocalPreview_UpdateCacheWithModuleDestruction(xmslFailSafeModuleData.Handle);
                                    }
                                }
                            }
                        }
                        
                        // Reached only for modules that are neither streamers nor recorders, such
                        // as captures. Their native module is destroyed and the pending pipeline
                        // is reapplied.
                        if (isStopStreamerRequested)
                        {
                            this.DestroyXMSLModule(module);
                            this.ApplyChangesInternal(this.pipelinePassedToApply, this.localPreviewPassedToApply, null, null, true, this.isRecordingSupported, this.disableRecording, this.ethernetInterface1, this.ethernetInterface2);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
