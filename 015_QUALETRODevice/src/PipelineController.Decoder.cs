using System;
using System.Collections.Generic;
using System.Linq;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;

namespace QUALETRO.Device
{
    /// <summary>
    /// The decoder half of the pipeline: a net receiver feeding an AV decoder gets an XMSL net
    /// client, the local video and audio outputs behind the decoder get a display and an audio
    /// playback on their port, and the net client is linked to them. The decoder, its video and
    /// audio sources, compositors and ancillary outputs exist in the pipeline only.
    /// </summary>
    internal partial class PipelineController
    {
        /// <summary>
        /// A module of a decoder path: a net receiver whose output is an AV decoder, or a module of
        /// the decoder side.
        /// </summary>
        private static bool IsADecoderPathModule(IModule module)
        {
            return module is AVDecoder || module is VideoSource || module is AudioSource || module is VideoCompositor
                || module is LocalVideoOut || module is LocalAudioOut || module is LocalAncillaryOut
                || (Pipeline.IsANetReceiverModule(module) && (module as IOutModule).Out is AVDecoder);
        }

        /// <summary>
        /// Same aggregation as the other creation steps: all successes collapse into one SUCCESS,
        /// otherwise every result is returned.
        /// </summary>
        private AggregateResult CreateDecoderModules(IEnumerable<IModule> modules, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            List<Result> results = new List<Result>();
            foreach (IModule module in modules)
            {
                results.Add(CreateThisDecoderModule(module, currentModuleByNewModuleID));
            }

            if (AggregateResult.AreAllSuccess(results))
            {
                return new AggregateResult(ResultValue.Success, "CreateDecoderModules");
            }
            else
            {
                return new AggregateResult(results);
            }
        }

        /// <summary>
        /// A net receiver with no stream (its placeholder address) gets no net client; its clone
        /// still stands in the pipeline, as does the clone of every pipeline-only module.
        /// </summary>
        private Result CreateThisDecoderModule(IModule module, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            UInt64 newXmslInstanceHandle = 0;
            LowLevelReturnCode llrc = LowLevelReturnCode.Ok;
            string moduleParams = null;
            bool expectsAudio = true, expectsVideo = false;

            if (Pipeline.IsANetReceiverModule(module))
            {
                if (!Pipeline.IsNetReceiverIsNone(module))
                {
                    NativeMethods.Xmsl_NetClientParam netClientParams = NetReceiverHelper.GetNetReceiverSettingsBase(module).ToNative(unitIPAddress.GetNetworkInterfaceId());
                    moduleParams = $"protocol {netClientParams.m_eProtocol}, URL {netClientParams.m_szUrl}, base port {netClientParams.m_uiBasePort}, SRT {netClientParams.m_bEnableSrt}";
                    llrc = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref netClientParams, out newXmslInstanceHandle);
                    expectsVideo = !(module is NetReceiver<NetReceiverSettingsTalkback>);
                }
            }
            else if (module is LocalVideoOut videoOut)
            {
                NativeMethods.Xmsl_DisplayParam displayParams = new NativeMethods.Xmsl_DisplayParam();
                displayParams.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Dst_Display;
                displayParams.m_uiPortIndex = (uint)videoOut.PortIndex;
                // An explicit output mode is forced on the display; otherwise it follows the stream.
                displayParams.m_bForceVideoParams = videoOut.Settings.ModeOperation == VideoOutModeOperation.UseExplicitVideoParameters;
                if (displayParams.m_bForceVideoParams)
                {
                    displayParams.m_oVideoParams = videoOut.Settings.ForcedVideoOutMode.GetVideoParameterFromString().ToNative();
                }
                displayParams.m_eInPixelFormat = displayParams.m_eOutPixelFormat = PixelFormat.YUV422_10bits.ToNative();
                moduleParams = displayParams.ToString();
                llrc = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref displayParams, out newXmslInstanceHandle);
                // The output's preview is snapshot from its display, as a capture's is from the capture.
                if (llrc == LowLevelReturnCode.Ok && videoOut.Settings.EnablePeriodicSnapshot)
                {
                    System.IO.Directory.CreateDirectory("/tmp/previews");
                    var periodicSnapshot = new PeriodicSnapshot();
                    if (periodicSnapshot.Start(this.lowLevelFrontEnd.SessionHandle, newXmslInstanceHandle, $"/tmp/previews/FullSizeSnapshotOutput{videoOut.PortIndex}.png",
                        LocalVideoOutSettings.SnapshotFormat, LocalVideoOutSettings.SnapshotWidth, videoOut.Settings.SnapshotPeriod).IsSuccess)
                    {
                        periodicSnapshotByModuleHandle.Add(newXmslInstanceHandle, periodicSnapshot);
                    }
                    else
                    {
                        periodicSnapshot.Dispose();
                    }
                }
                expectsAudio = false;
                expectsVideo = true;
            }
            else if (module is LocalAudioOut audioOut && isAudioEnabledOnDevice)
            {
                NativeMethods.Xmsl_AudioPlaybackParam playbackParams = new NativeMethods.Xmsl_AudioPlaybackParam();
                playbackParams.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Dst_AudioPlayback;
                playbackParams.m_uiPortIndex = (uint)audioOut.PortIndex;
                moduleParams = playbackParams.ToString();
                llrc = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref playbackParams, out newXmslInstanceHandle);
            }

            if (llrc != LowLevelReturnCode.Ok)
            {
                string err = $"Xmsl_CreateModule() failed to create the XMSL module of {module.GetType().Name} #{module.ModuleID} with return code {llrc} using parameters [{moduleParams}]";
                Log.Error(err, "CreateThisDecoderModule");
                return new LowLevelResult(llrc, "CreateThisDecoderModule", err);
            }

            IModule newModule = module.DeepClone() as IModule;
            this.currentFunctionalPipeline.Modules.Add(newModule);
            currentModuleByNewModuleID[module.ModuleID] = newModule;

            string msg;
            if (newXmslInstanceHandle != 0)
            {
                this.xmslInstanceDataByModuleID.Add(newModule.ModuleID, new XmslModuleData()
                {
                    Handle = newXmslInstanceHandle,
                    ExpectsAudio = expectsAudio,
                    ExpectsVideo = expectsVideo
                });
                msg = $"Xmsl_CreateModule() succeeded in creating XMSL {GetXMSLModuleTypeFromPipelineModule(module.GetType())} module {newXmslInstanceHandle} for pipeline module {module.GetType().Name} #{module.ModuleID} using parameters [{moduleParams}]";
            }
            else
            {
                msg = $"{module.GetType().Name} #{module.ModuleID} created without an XMSL module";
            }
            Log.Info(msg, "CreateThisDecoderModule");
            return new Result(ResultValue.Success, "CreateThisDecoderModule", msg);
        }

        /// <summary>
        /// Links each display and audio playback (a local output, or an analog audio output fed by a
        /// decoder) to the net client of the receiver upstream of it, replacing a link to another
        /// net client. An output with no net client upstream is left unlinked.
        /// </summary>
        private AggregateResult ConnectNetClientsToXMSLModulesDownstream(Pipeline functionalPipeline)
        {
            var results = new List<Result>();
            foreach (IModule output in functionalPipeline.Modules.Where(m => m is LocalVideoOut || m is LocalAudioOut || m is AnalogAudioOutput))
            {
                var upstreamRootModules = new List<IModule>();
                GetUpstreamRootModules(output, upstreamRootModules);
                IModule receiver = upstreamRootModules.FirstOrDefault(m => IsADecoderPathModule(m) && Pipeline.IsANetReceiverModule(m));
                if (receiver == null || !xmslInstanceDataByModuleID.TryGetValue(output.ModuleID, out var outputData)
                    || !xmslInstanceDataByModuleID.TryGetValue(receiver.ModuleID, out var netClientData))
                {
                    continue;
                }

                int existing = xmslConnections.FindIndex(c => c.DestinationHandle == outputData.Handle);
                if (existing != -1 && xmslConnections[existing].SourceHandle == netClientData.Handle)
                {
                    continue;
                }
                if (existing != -1)
                {
                    var previous = xmslConnections[existing];
                    var disconnectCode = NativeMethods.Xmsl_DisconnectModule(previous.SourceHandle, previous.DestinationHandle, previous.DestinationInputIndex);
                    Log.Info($"Xmsl_DisconnectModule() of {output.GetType().Name} {previous.DestinationHandle} from net client {previous.SourceHandle} returned {disconnectCode}",
                        nameof(ConnectNetClientsToXMSLModulesDownstream));
                    xmslConnections.RemoveAt(existing);
                }

                LowLevelReturnCode returnCode;
                if (output is LocalVideoOut)
                {
                    var videoLinkParameters = new NativeMethods.Xmsl_ModLinkVideoParam();
                    videoLinkParameters.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;
                    returnCode = NativeMethods.Xmsl_ConnectModule(netClientData.Handle, outputData.Handle, 0, ref videoLinkParameters, IntPtr.Zero);
                }
                else
                {
                    var audioLinkParameters = new NativeMethods.Xmsl_ModLinkAudioParam();
                    audioLinkParameters.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Audio;
                    returnCode = NativeMethods.Xmsl_ConnectModule(netClientData.Handle, outputData.Handle, 0, ref audioLinkParameters, IntPtr.Zero);
                }

                string message = $"Xmsl_ConnectModule() of net client {netClientData.Handle} (#{receiver.ModuleID}) to {output.GetType().Name} {outputData.Handle} (#{output.ModuleID}) returned {returnCode}";
                if (returnCode == LowLevelReturnCode.Ok)
                {
                    xmslConnections.Add(new XConnectionData
                    {
                        SourcePipelineModuleID = receiver.ModuleID,
                        SourceHandle = netClientData.Handle,
                        DestinationHandle = outputData.Handle,
                        DestinationInputIndex = 0
                    });
                    Log.Info(message, nameof(ConnectNetClientsToXMSLModulesDownstream));
                    results.Add(new Result(ResultValue.Success, nameof(ConnectNetClientsToXMSLModulesDownstream), message));
                }
                else
                {
                    Log.Error(message, nameof(ConnectNetClientsToXMSLModulesDownstream));
                    results.Add(new LowLevelResult(returnCode, nameof(ConnectNetClientsToXMSLModulesDownstream), message));
                }
            }

            return AggregateResult.AreAllSuccess(results)
                ? new AggregateResult(ResultValue.Success, nameof(ConnectNetClientsToXMSLModulesDownstream))
                : new AggregateResult(results);
        }

        /// <summary>
        /// A net client runs while its receiver is started and one of the outputs behind its
        /// decoder is on (a started video output, an enabled audio output or an analog output).
        /// </summary>
        private List<Result> ApplyUserActionToXMSLNetClients(Pipeline pipeline)
        {
            var results = new List<Result>();
            foreach (IModule receiver in pipeline.Modules.Where(m => Pipeline.IsANetReceiverModule(m) && IsADecoderPathModule(m)))
            {
                if (!xmslInstanceDataByModuleID.TryGetValue(receiver.ModuleID, out var moduleData))
                {
                    continue;
                }

                var outputs = new List<IModule>();
                GetDownstreamTerminalModules(receiver, outputs);
                bool start = NetReceiverHelper.GetNetReceiverSettingsBase(receiver).UserAction == UserAction.Start
                    && outputs.Any(m => (m as LocalVideoOut)?.Settings.UserAction == UserAction.Start || (m as LocalAudioOut)?.Settings.Enable == true || m is AnalogAudioOutput);

                LowLevelReturnCode returnCode = start ? NativeMethods.Xmsl_StartSource(moduleData.Handle) : NativeMethods.Xmsl_StopSource(moduleData.Handle);
                string msg = $"{receiver.GetType().Name} module #{receiver.ModuleID} net client {moduleData.Handle} {(start ? "Start" : "Stop")} command returned {returnCode}";
                if (returnCode == LowLevelReturnCode.Ok)
                {
                    Log.Info(msg);
                    AddNetClientStreamInformation(receiver, moduleData, start);
                }
                else
                {
                    Log.Error(msg);
                }
                results.Add(new LowLevelResult(returnCode, "ApplyUserActionToXMSLNetClients", msg));
            }
            return results;
        }

        /// <summary>
        /// Announces the stream a net client receives, as AddStreamInformation does for a streamer:
        /// the receiver's address, protocol and name, with the frame size, rate and pixel format and
        /// the audio the board reports for the net client (left unset while it reports none).
        /// </summary>
        private void AddNetClientStreamInformation(IModule receiver, XmslModuleData netClientData, bool isActive)
        {
            Size frameSize = null;
            FrameRate frameRate = null;
            PixelFormat pixelFormat = PixelFormat.Unknown;
            var nativeFrameSize = new NativeMethods.Xmsl_Size();
            var nativeFrameRate = new NativeMethods.Xmsl_FrameRate();
            var nativePixelFormat = default(NativeMethods.Xmsl_PixelFormat);
            if (netClientData.ExpectsVideo
                && NativeMethods.Xmsl_GetVideoFrameInfo(netClientData.Handle, ref nativeFrameSize, ref nativeFrameRate, ref nativePixelFormat) == LowLevelReturnCode.Ok)
            {
                frameSize = nativeFrameSize.ToManaged();
                frameRate = new FrameRate { Numerator = (int)nativeFrameRate.m_uiNumerator, Denominator = (int)nativeFrameRate.m_uiDenominator };
                pixelFormat = nativePixelFormat.ToManaged();
            }
            var audioParameters = default(NativeMethods.Xmsl_AudioParameters);
            bool isAudioPresent = netClientData.ExpectsAudio
                && NativeMethods.Xmsl_GetAudioParameters(netClientData.Handle, ref audioParameters) == LowLevelReturnCode.Ok && audioParameters.m_uiNbChannels > 0;

            NetServerStateChanged?.Invoke(this, new StreamerEventArgs(receiver.ModuleID, isActive, NetReceiverHelper.GetNetReceiverStreamAddress(receiver),
                NetReceiverHelper.GetNetReceiverSettingsBase(receiver).Protocol, string.Empty, NetReceiverHelper.GetNetReceiverFriendlyName(receiver),
                frameSize, frameRate, pixelFormat, isAudioPresent, AACProfile.Unknown, false)
                // A started net client whose video the board reports is connected to its stream.
                { ConnectionState = isActive && frameSize != null ? ConnectionState.Connected : ConnectionState.None });
        }
    }
}
