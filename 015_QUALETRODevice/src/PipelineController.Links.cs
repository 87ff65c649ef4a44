using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using Encoder = QUALETRO.Types.Encoder;

namespace QUALETRO.Device
{
    /// <summary>
    /// The links from the captures and the compositors to what they feed, and the answers the
    /// front panel menu asks of the pipeline.
    /// </summary>
    internal partial class PipelineController
    {
        internal class VideoOutputInfo
        {
            /// <summary>The lines of the output mode (e.g. "1080").</summary>
            public string FrameSize { get; set; }

            /// <summary>The frames per second of the output mode (e.g. "60").</summary>
            public string Framerate { get; set; }
        }

        /// <summary>
        /// A controller over a pipeline with no board behind it: it answers the pipeline queries
        /// (input streams, outputs) from that pipeline and drives nothing.
        /// </summary>
        public PipelineController(Pipeline pipeline)
        {
            this.pipelinePassedToApply = pipeline;
            this.currentFunctionalPipeline = pipeline ?? new Pipeline();
        }

        #region Links

        /// <summary>
        /// Connects a capture through each of its processor sources: a video source whose
        /// AVProcessor has a compositor goes to a free compositor input, every other source goes
        /// straight to the streamers and recorders behind the processor's encoders.
        /// </summary>
        private AggregateResult ConnectXMSLCaptureToDownstreamModules(IOutModules capture)
        {
            if (!xmslInstanceDataByModuleID.TryGetValue(capture.ModuleID, out var captureData))
            {
                string message = $"{capture.GetType().Name} #{capture.ModuleID} has no XMSL module (stopped, no signal or audio disabled) - nothing to connect";
                Log.Info(message, nameof(ConnectXMSLCaptureToDownstreamModules));
                return new AggregateResult(ResultValue.SuccessNoChange, nameof(ConnectXMSLCaptureToDownstreamModules), message);
            }

            var results = new List<Result>();
            foreach (var processorSource in capture.Outs.OfType<IOutModule>())
            {
                if (!(processorSource.Out is AVProcessor processor))
                {
                    continue;
                }
                if (processorSource is VideoProcessorSource videoSource && xmslInstanceDataByModuleID.TryGetValue(processor.ModuleID, out var compositorData))
                {
                    results.Add(ConnectXMSLCaptureToCompositor(videoSource, captureData.Handle, compositorData.Handle));
                }
                else
                {
                    var videoLinkParameters = new NativeMethods.Xmsl_ModLinkVideoParam();
                    var audioLinkParameters = new NativeMethods.Xmsl_ModLinkAudioParam();
                    results.AddRange(ConnectDownstreamXMSLModules(processor, capture, captureData.Handle, ref videoLinkParameters, ref audioLinkParameters).Results);
                }
            }

            return AggregateResult.AreAllSuccess(results)
                ? new AggregateResult(ResultValue.Success, nameof(ConnectXMSLCaptureToDownstreamModules))
                : new AggregateResult(results);
        }

        /// <summary>
        /// The capture takes the next free compositor input, placed and scaled as its video
        /// processor source says.
        /// </summary>
        private Result ConnectXMSLCaptureToCompositor(VideoProcessorSource videoSource, ulong captureHandle, ulong compositorHandle)
        {
            if (xmslConnections.Any(c => c.SourcePipelineModuleID == videoSource.ModuleID && c.SourceHandle == captureHandle && c.DestinationHandle == compositorHandle))
            {
                return new Result(ResultValue.SuccessNoChange, nameof(ConnectXMSLCaptureToCompositor));
            }
            if (!GetFreeInputPortIndex(compositorHandle, out uint inputIndex))
            {
                string message = $"Compositor {compositorHandle} has no free input for VideoProcessorSource #{videoSource.ModuleID}";
                Log.Error(message, nameof(ConnectXMSLCaptureToCompositor));
                return new Result(ResultValue.ResourceUnavailable, nameof(ConnectXMSLCaptureToCompositor), message);
            }

            var settings = videoSource.Settings;
            var linkParameters = new NativeMethods.Xmsl_ModLinkVideoParam
            {
                m_uiActiveParams = NativeMethods.ModLinkVideoActiveParams.m_bZOrder,
                m_uiZOrder = (uint)Math.Max(0, settings.ZOrder)
            };
            linkParameters.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;
            if (settings.SourceRegion != null && settings.SourceRegion.GetWidth() > 0 && settings.SourceRegion.GetHeight() > 0)
            {
                linkParameters.m_oSrcRect = settings.SourceRegion.ToNative();
                linkParameters.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bSrcRect;
            }
            if (settings.DestinationRegion != null && settings.DestinationRegion.GetWidth() > 0 && settings.DestinationRegion.GetHeight() > 0)
            {
                linkParameters.m_oDstRect = settings.DestinationRegion.ToNative();
                linkParameters.m_eScaleType = (NativeMethods.Xmsl_ScaleType)(int)settings.ScalingType;
                linkParameters.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bDstRect | NativeMethods.ModLinkVideoActiveParams.m_bScaleType;
            }
            if (settings.FrameRateDivider > 1)
            {
                linkParameters.m_uiFpsDivisor = (uint)settings.FrameRateDivider;
                linkParameters.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bFpsDivisor;
            }

            var returnCode = NativeMethods.Xmsl_ConnectModule(captureHandle, compositorHandle, inputIndex, ref linkParameters, IntPtr.Zero);
            if (returnCode != LowLevelReturnCode.Ok)
            {
                string message = $"Xmsl_ConnectModule failed to connect video capture {captureHandle} to compositor {compositorHandle} input #{inputIndex} with return code {returnCode}";
                Log.Error(message, nameof(ConnectXMSLCaptureToCompositor));
                return new LowLevelResult(returnCode, nameof(ConnectXMSLCaptureToCompositor), message);
            }
            xmslConnections.Add(new XConnectionData
            {
                SourcePipelineModuleID = videoSource.ModuleID,
                SourceHandle = captureHandle,
                DestinationHandle = compositorHandle,
                DestinationInputIndex = inputIndex
            });
            string success = $"Connected video capture {captureHandle} to compositor {compositorHandle} input #{inputIndex}";
            Log.Info(success, nameof(ConnectXMSLCaptureToCompositor));
            return new Result(ResultValue.Success, nameof(ConnectXMSLCaptureToCompositor), success);
        }

        /// <summary>
        /// Connects each processor that has a compositor to the streamers and recorders behind its
        /// encoders; a processor without one was linked through its capture.
        /// </summary>
        private AggregateResult ConnectProcessorsToXMSLModulesDownstream(IEnumerable<IModule> processors)
        {
            var results = new List<Result>();
            foreach (var processor in processors.OfType<AVProcessor>())
            {
                if (xmslInstanceDataByModuleID.TryGetValue(processor.ModuleID, out var compositorData))
                {
                    var videoLinkParameters = new NativeMethods.Xmsl_ModLinkVideoParam();
                    var audioLinkParameters = new NativeMethods.Xmsl_ModLinkAudioParam();
                    results.AddRange(ConnectDownstreamXMSLModules(processor, processor, compositorData.Handle, ref videoLinkParameters, ref audioLinkParameters).Results);
                }
            }

            return AggregateResult.AreAllSuccess(results)
                ? new AggregateResult(ResultValue.Success, nameof(ConnectProcessorsToXMSLModulesDownstream))
                : new AggregateResult(results);
        }

        #endregion

        #region Front panel

        /// <summary>The streamers of the pipeline, which a decoder output may take as its input stream.</summary>
        public virtual List<IInModule> GetListOfInputStreams()
        {
            var pipeline = pipelinePassedToApply ?? currentFunctionalPipeline;
            return pipeline.Modules.Where(m => StreamerHelper.IsAStreamerModule(m)).Select(m => m as IInModule).ToList();
        }

        /// <summary>The video output module on a decoder output port, or null when there is none.</summary>
        public async Task<IModule> GetOutputStreamInfo(uint portIndex, CancellationToken cancelToken)
        {
            using (await pipelineChangeAsyncLock.LockAsync(cancelToken).ConfigureAwait(false))
            {
                var pipeline = pipelinePassedToApply ?? currentFunctionalPipeline;
                return pipeline.Modules.OfType<LocalVideoOut>().FirstOrDefault(m => m.PortIndex == portIndex);
            }
        }

        /// <summary>
        /// The mode of a started video output whose mode is set explicitly (e.g. "1080p60"), or
        /// null when the output is stopped, follows its source or has no readable mode.
        /// </summary>
        public virtual async Task<VideoOutputInfo> GetVideoOutputInfo(uint portIndex, CancellationToken cancelToken)
        {
            using (await pipelineChangeAsyncLock.LockAsync(cancelToken).ConfigureAwait(false))
            {
                var pipeline = pipelinePassedToApply ?? currentFunctionalPipeline;
                var videoOut = pipeline.Modules.OfType<LocalVideoOut>().FirstOrDefault(m => m.PortIndex == portIndex && m.Settings.UserAction == UserAction.Start);
                if (videoOut == null || videoOut.Settings.ModeOperation != VideoOutModeOperation.UseExplicitVideoParameters)
                {
                    return null;
                }
                var mode = Regex.Match(videoOut.Settings.ForcedVideoOutMode ?? string.Empty, @"^(\d+)[pPiI](\d+)");
                return mode.Success ? new VideoOutputInfo { FrameSize = mode.Groups[1].Value, Framerate = mode.Groups[2].Value } : null;
            }
        }

        /// <summary>Whether the audio on the input is PCM, as its last signal change reported.</summary>
        public bool IsAudioSignalPCM(uint portIndex)
        {
            using (inputSignalInfoAsyncLock.Lock())
            {
                return inputSignalInfoByPortIndex.TryGetValue((int)portIndex, out var inputSignalInfo)
                    && inputSignalInfo.IsAudioPresent && (inputSignalInfo.AudioParameters?.IsPCM ?? false);
            }
        }

        /// <summary>
        /// Passes a pipeline changed from the front panel on to the device, as a change the
        /// device's clients did not make.
        /// </summary>
        public void UpdateSettingsChangedAutonomouslyHandler(object sender, UpdatePipelineEventArgs e)
        {
            UpdateSettingsChangedAutonomously?.Invoke(this, e);
        }

        #endregion

        #region Latency statistics

        /// <summary>
        /// Asks every running net server of the pipeline for its latency statistics; false when a
        /// server refused. The board has no way to stop them once asked, so disabling changes nothing.
        /// </summary>
        public bool SetLatencyStatistics(bool enable)
        {
            if (!enable)
            {
                return true;
            }
            bool allAccepted = true;
            foreach (var module in currentFunctionalPipeline.Modules.Where(m => StreamerHelper.IsAStreamerModule(m)))
            {
                if (xmslInstanceDataByModuleID.TryGetValue(module.ModuleID, out var netServerData))
                {
                    var param = new NativeMethods.Xmsl_NetServerParamExTyped
                    {
                        m_eType = NativeMethods.Xmsl_ModuleType.Dst_NetServer,
                        m_oNetServerParamEx = new NativeMethods.Xmsl_NetServerParamEx() { m_uiActiveParams = NativeMethods.NetServerExActiveParams.m_bGetLatencyStat }
                    };
                    var returnCode = NativeMethods.Xmsl_SetModuleParamEx(netServerData.Handle, ref param);
                    Log.Debug($"{nameof(NativeMethods.Xmsl_SetModuleParamEx)} (latency statistics) on net server {netServerData.Handle} returned {returnCode}");
                    allAccepted &= returnCode == LowLevelReturnCode.Ok;
                }
            }
            return allAccepted;
        }

        #endregion
    }
}
