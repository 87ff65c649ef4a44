/*
 * Builds per-streamer connection details, manages the NetChannel servers used for streaming, and
 * rewires pipeline modules. GetStreamPrivateInformationListAsync takes a snapshot of
 * currentFunctionalPipeline under the pipeline-change lock. For every streamer it derives a URI,
 * the NetChannel port stored in xmslInstanceDataByModuleID, the HDCP captures feeding it, and a
 * low-latency flag. SetupDeviceNetChannel creates the device-wide server through the low-level
 * session, while SetupNetServerNetChannelForStream turns a per-stream server into a secured
 * NetChannel on a free port. ConnectPipelineFollowingReference copies links from a reference
 * pipeline onto mapped modules, and ConnectXMSLFollowingPipeline wires captures, then processors,
 * then net clients.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QUALETRO.Types;
using QUALETRO.Types.Decoder.Extensions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QUALETRO.Device.Remoting.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        /// <summary>The NetChannel TCP port of the device-wide NetChannel.</summary>
        public const int GlobalDeviceNetChannelPort = 8001;

        /// <summary>The base NetChannel TCP port allocated per streaming module.</summary>
        private const ushort BasePerStreamNetChannelPort = 8100;

        /// <summary>The highest NetChannel TCP port allocated per streaming module.</summary>
        private const ushort MaxPerStreamNetChannelPort = 8199;

        /// <summary>
        /// Receives the module handle from Xmsl_CreateModule in SetupDeviceNetChannel; it is
        /// written even when creation fails.
        /// </summary>
        private ulong deviceNetChannelHandle;

        private Pipeline pipelinePassedToApply;
        private EncoderLocalPreview localPreviewPassedToApply;

        /// <summary>
        /// Supplies the SessionHandle under which SetupDeviceNetChannel creates the global
        /// NetChannel module, so the session must exist before that call.
        /// </summary>
        private LowLevelFrontEnd lowLevelFrontEnd;

        private XmslPreviewData xmslPreviewData;

        private RecorderNetworkShare recorderNetworkShare;

        /// <summary>
        /// When set, a Recorder missing from the pipeline being modified is reported as an error by
        /// ConnectPipelineFollowingReference rather than tolerated like other streamers.
        /// </summary>
        private bool disableRecording;

        /// <summary>
        /// Fallback address source: used when a streamer has no configured IPv4/IPv6 address, and
        /// always used for RTMP, RTSP and HLS.
        /// </summary>
        private IUnitNetwork unitIPAddress;

        private ExternalStorage externalStorage;

        private EthernetInterfaceInformation ethernetInterface1;

        private EthernetInterfaceInformation ethernetInterface2;

        private TimeSpan lastStorageInfoUpdateTime;

        private StorageUsage[] storageUsages;

        private int localPreviewCycleIndex;

        private bool isDisplayPortPlugged;

        #region HDCP

        /// <summary>
        /// Device-wide flag that gates HDCP upstream enumeration and the per-stream NetChannel
        /// conversion, and is copied as-is into every stream's IsHDCP.
        /// </summary>
        public bool IsHDCPEnabled { get; }

        #endregion

        #region Stream Information

        /// <summary>
        /// Returns information about the current pipeline streamers.
        /// </summary>
        internal async Task<StreamPrivateInformationList> GetStreamPrivateInformationListAsync(CancellationToken cancelToken = default(CancellationToken))
        {
            // Declared outside the lock so the materialized list outlives the using block.
            IEnumerable<StreamPrivateInformation> result;
            // Holding the pipeline-change lock keeps currentFunctionalPipeline and the XMSL lookup
            // tables from changing while each streamer is inspected.
            using (await pipelineChangeAsyncLock.LockAsync(cancelToken).ConfigureAwait(false))
            {
                // ToList forces evaluation inside the lock; a lazy query would run after release
                // against a possibly changed pipeline. Non-streamers yield null from
                // GetStreamInformation and are dropped. An unsupported streamer or missing
                // instance data throws out of this method.
                result = currentFunctionalPipeline.Modules.Select(GetStreamInformation).Where(p => p != null).ToList();
            }

            // The fixed device-wide port (8001) travels alongside the per-stream ports so a client
            // can reach both kinds of channel.
            var streamPrivateInformationList = new StreamPrivateInformationList { GlobalDeviceNetChannelPort = GlobalDeviceNetChannelPort, StreamsPrivateInformation = result };
            return streamPrivateInformationList;
        }

        /// <summary>
        /// Returns null for any module that is not a streamer, and throws for an unsupported
        /// streamer type or a streamer lacking XMSL instance data.
        /// </summary>
        internal StreamPrivateInformation GetStreamInformation(IModule module)
        {
            // Address fallback chain: configured IPv4, else configured IPv6, else the unit's own
            // address on the chosen interface. For example, an empty IPv4 and a null IPv6 on
            // interface N give unitIPAddress.GetUnitAddress(N).
            string GetSourceAddress(string ipv4, string ipv6, NetworkInterfaceId networkInterface)
            {
                var useAddress = ipv4;
                if (string.IsNullOrEmpty(useAddress))
                {
                    useAddress = ipv6;
                }
                if (string.IsNullOrEmpty(useAddress))
                {
                    useAddress = unitIPAddress.GetUnitAddress(networkInterface);
                }
                return useAddress;
            }

            if (Pipeline.IsAStreamerModule(module))
            {
                var isHDCP = IsHDCPEnabled;
                StreamingProtocol streamingProtocol;
                string serverAddress;
                int basePort;
                Uri createdUri = null;
                // Low latency is reported only if every condition below holds; any failed
                // condition leaves it false.
                var lowLatency = false;
                {
                    // Only a streamer whose direct input is an Encoder can be low latency; a
                    // deeper chain through other modules does not count.
                    if (module is IInModule encoderCandidate)
                    {
                        if (encoderCandidate.In is Encoder encoder)
                        {
                            var optimalEncoderPipeline = false;
                            XmslModuleData streamerData;
                            // The streamer's XMSL handle is needed to find its connection; without
                            // instance data the flag stays false.
                            if (xmslInstanceDataByModuleID.TryGetValue(encoderCandidate.ModuleID, out streamerData))
                            {
                                // Takes the first connection whose destination is this streamer.
                                // If there is none, the null-conditional and ?? false leave
                                // optimalEncoderPipeline false.
                                optimalEncoderPipeline = xmslConnections.FirstOrDefault(c => c.DestinationHandle == streamerData.Handle)?.OptimalEncoderPipeline ?? false;
                            }
                            if (optimalEncoderPipeline)
                            {
                                var encoderVideoMode = encoder.Settings.Video.RateControl.Mode;
                                // Among rate-control modes, only RateControlLowLatency sets the
                                // flag; every other mode leaves it false.
                                switch (encoderVideoMode)
                                {
                                    case VideoEncodingMode.RateControlLowLatency:
                                        lowLatency = true;
						                break;
                                }
                            }
                        }
                    }
                }

                // Protocol dispatch. MPEG2TS, SRT and RTP advertise their configured multicast or
                // unicast address, with fallback. RTMP, RTSP and HLS always advertise the unit
                // address of their interface.
                if (module is Streamer<MPEG2TSSettings> mpeg2TSginal)
                {
                    streamingProtocol = StreamingProtocol.MPEG2TS;
                    serverAddress = GetSourceAddress(mpeg2TSginal.Settings.MulticastAddress, mpeg2TSginal.Settings.IPv6MulticastAddress, mpeg2TSginal.Settings.NetworkInterface);
                    basePort = mpeg2TSginal.Settings.BasePort;
                }
                else if (module is Streamer<SRTSettings> srtSignal)
                {
                    streamingProtocol = StreamingProtocol.SRT;
                    serverAddress = GetSourceAddress(srtSignal.Settings.UnicastAddress, srtSignal.Settings.IPv6UnicastAddress, srtSignal.Settings.NetworkInterface);
                    basePort = srtSignal.Settings.BasePort;
                }
                else if (module is Streamer<RTMPSettings> rtmpSignal)
                {
                    streamingProtocol = StreamingProtocol.RTMP;
                    serverAddress = unitIPAddress.GetUnitAddress(rtmpSignal.Settings.NetworkInterface);
                    basePort = rtmpSignal.Settings.BasePort;
                }
                else if (module is Streamer<RTPSettings> rtpSignal)
                {
                    streamingProtocol = StreamingProtocol.RTP;
                    serverAddress = GetSourceAddress(rtpSignal.Settings.MulticastAddress, rtpSignal.Settings.IPv6MulticastAddress, rtpSignal.Settings.NetworkInterface);
                    basePort = rtpSignal.Settings.BasePort;
                }
                else if (module is Streamer<RTSPSettings> rtspSignal)
                {
                    streamingProtocol = StreamingProtocol.RTSP;
                    serverAddress = unitIPAddress.GetUnitAddress(rtspSignal.Settings.NetworkInterface);
                    // RTSP uses its dedicated RTSPPort instead of BasePort.
                    basePort = rtspSignal.Settings.RTSPPort;
                    createdUri = new Uri($"rtsp://{serverAddress}:{basePort}/{rtspSignal.Settings.PathSuffix}");
                }
                else if (module is Streamer<HLSSettings> hlsSignal)
                {
                    streamingProtocol = StreamingProtocol.HLS;
                    serverAddress = unitIPAddress.GetUnitAddress(hlsSignal.Settings.NetworkInterface);
                    basePort = hlsSignal.Settings.BasePort;
                }
                else
                {
                    // Reached only for a type that IsAStreamerModule accepts but none of the
                    // branches above matches.
                    throw new Exception("Unsupported stream protocol.");
                }

                // Every streamer reported must already have XMSL instance data, because its
                // NetChannel port comes from there.
                if (!xmslInstanceDataByModuleID.TryGetValue(module.ModuleID, out var instanceData))
                {
                    throw new Exception($"Cannot find module data {module.ModuleID}.");
                }

                if (createdUri == null)
                {
                    var streamingScheme = streamingProtocol.ToScheme();
                    createdUri = new Uri($"{streamingScheme}://{serverAddress}:{basePort}");
                }

                // The enumeration walks the module's inputs recursively and is empty whenever HDCP
                // is disabled.
                var hdcpInformationArray = EnumerateHDCPInformationForModule(module).ToArray();
                if ((hdcpInformationArray == null) || hdcpInformationArray.Count() == 0)
                {
                    // An empty result is normalised to null, so consumers see no HDCP list rather
                    // than an empty one.
                    hdcpInformationArray = null;
                }

                // IsHDCP reflects the device-wide setting, while HDCPInformationList names the
                // specific captures upstream of this module.
                return new StreamPrivateInformation { Uri = createdUri, NetChannelPort = instanceData.NetChannelPort, IsHDCP = isHDCP, HDCPInformationList = hdcpInformationArray, IsLowLatency = lowLatency };
            }

            return null;
        }

        /// <summary>
        /// Lazy recursive walk from a module towards its sources. It yields one entry per
        /// VideoCapture reached through In or Ins links, including the module itself when it is a
        /// capture. A null input yields nothing, since type tests on null are false. A capture
        /// reachable by two paths is yielded twice.
        /// </summary>
        private IEnumerable<PrivateHDCPInformation> EnumerateHDCPInformationForModule(IModule module)
        {
            if (IsHDCPEnabled)
            {
                if (module is VideoCapture capture)
                {
                    yield return new PrivateHDCPInformation { ModuleId = module.ModuleID, PortIndex = capture.PortIndex };
                }

                if (module is IInModule moduleIn)
                {
                    var upstreams = EnumerateHDCPInformationForModule(moduleIn.In);
                    foreach (var upstream in upstreams)
                    {
                        yield return upstream;
                    }
                }

                if (module is IInModules moduleIns)
                {
                    foreach (var inModule in moduleIns.Ins)
                    {
                        var upstreams = EnumerateHDCPInformationForModule(inModule);
                        foreach (var upstream in upstreams)
                        {
                            yield return upstream;
                        }
                    }
                }
            }
        }
        #endregion

        #region Pipeline NetChannel Dynamic External Stream

        /// <summary>
        /// Creates the device-wide NetChannel server on port 8001 with streaming disabled. It uses
        /// a 1920x1080 YUV420 8-bit video description. Failure is reported as an OperationFailed
        /// result rather than an exception.
        /// </summary>
        internal Result SetupDeviceNetChannel()
        {
            Result result = null;

            var netServerParameters = new NativeMethods.Xmsl_NetServerParam
            {
                m_oParamHdr = new NativeMethods.Xmsl_ModuleParamHdr { m_eType = NativeMethods.Xmsl_ModuleType.Dst_NetServer },
                m_uiNetChannelOptions = NativeMethods.NetChannelServerOptions.m_bNoStreaming,
                m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_RtspNetChannel,
                m_uiNetChannelPort = GlobalDeviceNetChannelPort,
                m_bEnableVideo = true,
                m_oFrameSize = new NativeMethods.Xmsl_Size(1920u, 1080u),
                m_oPixFmt = NativeMethods.Xmsl_PixelFormat.XmslPixFmt_YUV420_8,
                m_uiBasePort = 6,
                m_uiMcastTTL = 8
            };

            // The created module's handle lands in deviceNetChannelHandle; the call depends on
            // lowLevelFrontEnd already holding a session.
            var lowLevelResult = NativeMethods.Xmsl_CreateModule(lowLevelFrontEnd.SessionHandle, ref netServerParameters, out deviceNetChannelHandle);
            if (lowLevelResult != LowLevelReturnCode.Ok)
            {
                Log.Debug("Could not create global NetChannel.");
                result = new Result(ResultValue.OperationFailed, "Could not create global NetChannel.");
            }

            // A null result means creation succeeded, and it becomes a default Result.
            return result ?? new Result();
        }

        /// <summary>
        /// Adjusts the caller's server parameters in place and always returns a default Result.
        /// Without HDCP it changes nothing.
        /// </summary>
        internal Result SetupNetServerNetChannelForStream(IModule module, ref NativeMethods.Xmsl_NetServerParam netServerParameters)
        {
            if (IsHDCPEnabled)
            {
                // Each plain protocol maps to its NetChannel counterpart: Rtp becomes
                // RtpNetChannel, Rtsp becomes RtspNetChannel, and Ts becomes TsNetChannel. Any
                // other protocol returns immediately, with no port and no secure option.
                switch (netServerParameters.m_eProtocol)
                {
                    case NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtp:
                        netServerParameters.m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_RtpNetChannel;
                        break;
                    case NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtsp:
                        netServerParameters.m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_RtspNetChannel;
                        break;
                    case NativeMethods.Xmsl_NetProtocol.XmslProtocol_Ts:
                        netServerParameters.m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_TsNetChannel;
                        break;
                    default:
                        return new Result();
                }

                // A port from the 8100–8199 pool not used by the current pipeline's streamers; 0
                // comes back when no free port is found.
                netServerParameters.m_uiNetChannelPort = AllocateLocalNetChannelPort();
                // Assignment replaces any options already set with the secure-network flag alone.
                netServerParameters.m_uiNetChannelOptions = NativeMethods.NetChannelServerOptions.m_bEnableSecureNetwork;
            }

            return new Result();
        }

        /// <summary>
        /// Finds the lowest free per-stream port by marking ports already held by streamers in
        /// currentFunctionalPipeline. For example, if 8100 and 8101 are held, bits 0 and 1 are set
        /// and 8102 is returned.
        /// </summary>
        private ushort AllocateLocalNetChannelPort()
        {
            // One bit per port in the pool: 8199 - 8100 + 1 = 100 bits, where bit i stands for
            // port 8100 + i.
            var bitset = new BitArray(MaxPerStreamNetChannelPort - BasePerStreamNetChannelPort + 1);

            // Extract all the used ports
            var usedPorts = currentFunctionalPipeline.Modules.Select(module => GetNetChannelPort(module)).Where(p => p != 0);
            foreach (var usedPort in usedPorts)
            {
                // Ports outside the bounds checked here are ignored rather than indexing past the
                // bit array.
                if ((usedPort >= BasePerStreamNetChannelPort) && (usedPort < MaxPerStreamNetChannelPort))
                {
                    // Port 8105, for example, sets bit 5.
                    bitset.Set(usedPort - BasePerStreamNetChannelPort, true);
                }
            }

            // Get the first free port
            IEnumerable<ushort> EnumerateFreePorts()
            {
                // Scans bits in ascending order, so the lowest free port wins.
                foreach (var freePort in Enumerable.Range(0, bitset.Length).Where(p => bitset[p] == false))
                {
                    yield return (ushort)(BasePerStreamNetChannelPort + freePort);
                }
            }

            // FirstOrDefault on ushort yields 0 when every checked bit is set.
            return EnumerateFreePorts().FirstOrDefault();
        }

        /// <summary>
        /// Returns 0 for non-streamers and for streamers without instance data; callers treat 0 as
        /// no port.
        /// </summary>
        private ushort GetNetChannelPort(IModule module)
        {
            if (Pipeline.IsAStreamerModule(module))
            {
                if (xmslInstanceDataByModuleID.TryGetValue(module.ModuleID, out var instanceData))
                {
                    return instanceData.NetChannelPort;
                }
            }

            return 0;
        }
        #endregion

        #region Audio sampling
        /// <summary>
        /// Maps a sampling format to its rate, bit depth and channel count. For example,
        /// SampleAt16BitStereo44100Hz gives 44100, 16 and 2. Every handled format is 16-bit stereo,
        /// and an unhandled value throws ArgumentOutOfRangeException.
        /// </summary>
        private static void GetSamplingParametersFromFormat(AudioSamplingFormat audioSamplingFormat, out int samplingRate, out int sampleSize, out int channelCount)
        {
            switch (audioSamplingFormat)
            {
                case AudioSamplingFormat.SampleAt16BitStereo22050Hz:
                    samplingRate = 22050;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                case AudioSamplingFormat.SampleAt16BitStereo24000Hz:
                    samplingRate = 24000;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                case AudioSamplingFormat.SampleAt16BitStereo32000Hz:
                    samplingRate = 32000;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                case AudioSamplingFormat.SampleAt16BitStereo44100Hz:
                    samplingRate = 44100;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                case AudioSamplingFormat.SampleAt16BitStereo48000Hz:
                    samplingRate = 48000;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                case AudioSamplingFormat.SampleAt16BitStereo88200Hz:
                    samplingRate = 88200;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                case AudioSamplingFormat.SampleAt16BitStereo96000Hz:
                    samplingRate = 96000;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                case AudioSamplingFormat.SampleAt16BitStereo176400Hz:
                    samplingRate = 176400;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                case AudioSamplingFormat.SampleAt16BitStereo192000Hz:
                    samplingRate = 192000;
                    sampleSize = 16;
                    channelCount = 2;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("audioSamplingFormat", string.Format("Value {0} is not handled by this converter", audioSamplingFormat));
            }
        }
        #endregion

        /// <summary>
        /// Connects the modules to modify following the connections of the reference pipeline.
        /// </summary>
        private AggregateResult ConnectPipelineFollowingReference(Pipeline referencePipeline, Dictionary<Guid, IModule> moduleByReferenceModuleID)
        {
            // Collects one Result per link decision; successes are kept too so that a failure
            // report carries the full trace.
            var results = new List<Result>();

            // Walks the reference pipeline; each reference module is looked up in the map from
            // reference IDs to modules of the pipeline being modified.
            foreach (var module in referencePipeline.Modules)
            {
                if (moduleByReferenceModuleID.TryGetValue(module.ModuleID, out var targetModule))
                {
                    // Exact runtime type equality is required, not assignability. That is what
                    // makes the as-casts below non-null.
                    if (module.GetType() == targetModule.GetType())
                    {
                        if (module is IInModule moduleIn)
                        {
                            var targetModuleIn = targetModule as IInModule;
                            // A null reference input clears the target's input, so stale links are
                            // removed rather than kept.
                            if (moduleIn.In == null)
                            {
                                // Not connected
                                targetModuleIn.In = null;

                                var info = $"Connection: null - > {targetModuleIn.GetType()} #{targetModuleIn.ModuleID} ";
                                Log.Info(info);
                                results.Add(new Result(ResultValue.Success, nameof(ConnectPipelineFollowingReference), info));
                            }
                            else
                            {
                                // The upstream reference module is translated through the same
                                // map, so the target is linked to its own counterpart, never to
                                // the reference object.
                                if (moduleByReferenceModuleID.TryGetValue(moduleIn.In.ModuleID, out var targetModuleToConnect))
                                {
                                    targetModuleIn.In = targetModuleToConnect;

							        var info = $"Connection: {targetModuleToConnect.GetType().Name} #{targetModuleToConnect.ModuleID} - > {targetModuleIn.GetType().Name} #{targetModuleIn.ModuleID}";
                                    Log.Info(info);
                                    results.Add(new Result(ResultValue.Success, nameof(ConnectPipelineFollowingReference), info));
                                }
                                else if (moduleIn.In is AudioCapture && !isAudioEnabledOnDevice)
                                {
                                    var info = $"{moduleIn.In.GetType().Name} #{moduleIn.In.ModuleID} not connected to {moduleIn.ModuleID} - since audio is disabled on device.";
                                    Log.Info(info);
                                }
                                else 
                                {
                                    // Any other missing upstream module fails the operation, but
                                    // the loop continues with the remaining modules.
                                    var info = $"{moduleIn.In.GetType().Name} #{moduleIn.In.ModuleID} is not present in the pipeline to modify but present at input of referenced module {moduleIn.ModuleID} - unable to edit connections!";
                                    Log.Error(info);
                                    results.Add(new Result(ResultValue.OperationFailed, nameof(ConnectPipelineFollowingReference), info));
                                }
                            }
                        }
                        else if (module is IInModules moduleIns)
                        {
                            var targetModuleIns = targetModule as IInModules;
                            // The target's input list is rebuilt from scratch, so only inputs with
                            // a counterpart in the map remain; order follows the reference.
                            targetModuleIns.Ins.Clear();
                            foreach (var inModule in moduleIns.Ins)
                            {
                                if (moduleByReferenceModuleID.TryGetValue(inModule.ModuleID, out var targetModuleToConnect))
                                {
                                    targetModuleIns.Ins.Add(targetModuleToConnect);

                                    var info = $"Connection: {targetModuleToConnect.GetType().Name} #{targetModuleToConnect.ModuleID} - > {targetModuleIns.GetType().Name} #{targetModuleIns.ModuleID}";
                                    Log.Info(info);
                                    results.Add(new Result(ResultValue.Success, $"{nameof(ConnectPipelineFollowingReference)}", info));
                                }
                                else
                                {
                                    // For multi-input modules, every missing input is an error,
                                    // with no audio or streamer exemption.
                                    var info = $"{inModule.GetType().Name} #{inModule.ModuleID} is not present in the pipeline to modify but present at input of referenced module {moduleIns.ModuleID} - unable to edit connections!";
                                    Log.Error(info);
                                    results.Add(new Result(ResultValue.OperationFailed, $"{nameof(ConnectPipelineFollowingReference)}", info));
                                }
                            }
                        }

                        // Output links are handled independently of the input branch above, so one
                        // module can have both sides rewired.
                        if (module is IOutModule moduleOut)
                        {
                            var targetModuleOut = targetModule as IOutModule;
                            // A null reference output clears the target's output.
                            if (moduleOut.Out == null)
                            {
                                // Not connected
                                targetModuleOut.Out = null;

                                var info = $"Connection: {targetModuleOut.GetType().Name} #{targetModuleOut.ModuleID} > - null";
                                Log.Info(info);
                                results.Add(new Result(ResultValue.Success, $"{nameof(ConnectPipelineFollowingReference)}", info));
                            }
                            else
                            {
                                if (moduleByReferenceModuleID.TryGetValue(moduleOut.Out.ModuleID, out var targetModuleToConnect))
                                {
                                    targetModuleOut.Out = targetModuleToConnect;

                                    var info = $"Connection: {targetModuleOut.GetType().Name} #{targetModuleOut.ModuleID} > - {targetModuleToConnect.GetType().Name} #{targetModuleToConnect.ModuleID}";
                                    Log.Info(info);
                                    results.Add(new Result(ResultValue.Success, $"{nameof(ConnectPipelineFollowingReference)}", info));
                                }
                                else if (!Pipeline.IsAStreamerModule(moduleOut.Out))
                                {
                                    var info = $"{moduleOut.Out.GetType().Name} #{moduleOut.Out.ModuleID} is not present in the pipeline to modify but present at output of referenced module {moduleOut.ModuleID} - unable to edit connections!";
                                    Log.Error(info);
                                    results.Add(new Result(ResultValue.OperationFailed, $"{nameof(ConnectPipelineFollowingReference)}", info));
                                }
                            }
                        }
                        else if (module is IOutModules moduleOuts)
                        {
                            var targetModuleOuts = targetModule as IOutModules;
                            // Outputs are rebuilt like inputs: cleared, then refilled only with
                            // mapped counterparts.
                            targetModuleOuts.Outs.Clear();

                            foreach (var outModule in moduleOuts.Outs)
                            {
                                if (moduleByReferenceModuleID.TryGetValue(outModule.ModuleID, out var targetModuleToConnect))
                                {
                                    targetModuleOuts.Outs.Add(targetModuleToConnect);

                                    var info = $"Connection: {targetModuleOuts.GetType().Name} #{targetModuleOuts.ModuleID} > - {targetModuleToConnect.GetType().Name} #{targetModuleToConnect.ModuleID}";
                                    Log.Info(info);
                                    results.Add(new Result(ResultValue.Success, $"{nameof(ConnectPipelineFollowingReference)}", info));
                                }
                                else
                                {
                                    // Normal and allowed - recorder module is optional and should be ignored if not present in the pipeline - same for Audio Capture module
                                    var capturedByRecorder = Pipeline.IsAStreamerModule(outModule) && !(outModule is Recorder && disableRecording);
                                    var capturedByDisabledAudio = outModule is AudioCapture && !isAudioEnabledOnDevice;
                                    if (!capturedByRecorder && !capturedByDisabledAudio)
                                    {
                                        var info = $"{outModule.GetType().Name} #{outModule.ModuleID} is not present in the pipeline to modify but present at output of referenced module {moduleOuts.ModuleID} - unable to edit connections!";
                                        Log.Error(info);
                                        results.Add(new Result(ResultValue.OperationFailed, $"{nameof(ConnectPipelineFollowingReference)}", info));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A type mismatch skips all linking for that module and records a failure.
                        var info = $"Module type mismatch: #{module.ModuleID} to modify is {targetModule.GetType().Name} while reference module is {module.GetType().Name} - unable to edit connections!";
                        Log.Error(info);
                        results.Add(new Result(ResultValue.OperationFailed, $"{nameof(ConnectPipelineFollowingReference)}", info));
                    }
                }
                else
                {
                    // Same tolerance as for outputs, applied to reference modules that have no
                    // counterpart at all.
                    var capturedByRecorder = Pipeline.IsAStreamerModule(module) && !(module is Recorder && disableRecording);
                    var capturedByDisabledAudio = module is AudioCapture && !isAudioEnabledOnDevice;
                    if (!capturedByRecorder && !capturedByDisabledAudio)
                    {
                        var info = $"{module.GetType().Name} #{module.ModuleID} is not present in the pipeline to modify - unable to edit connections!";
                        Log.Error(info);
                        results.Add(new Result(ResultValue.OperationFailed, $"{nameof(ConnectPipelineFollowingReference)}", info));
                    }
                }
            }

            // When every Result succeeded, they collapse into a single success; otherwise the full
            // list, successes included, is returned.
            return AggregateResult.AreAllSuccess(results) ? new AggregateResult(ResultValue.Success, nameof(ConnectPipelineFollowingReference)) : new AggregateResult(results);
        }

        /// <summary>
        /// Creates the connections between Acquisition/Capture modules and decoding/processing/streaming modules.
        /// The functional pipeline is to be provided.
        /// </summary>
        private AggregateResult ConnectXMSLFollowingPipeline(Pipeline functionalPipeline)
        {
            // Order matters: captures first, processors only after all capture connections
            // succeed, then net clients regardless of the earlier outcome.
            var results = new List<Result>();

            // Start at the beginning of the pipeline
            var captureModules = functionalPipeline.Modules.Where(m => Pipeline.IsACaptureModule(m));
            results.AddRange(ConnectCapturesToXMSLModulesDownstream(captureModules).Results);
            if (AggregateResult.AreAllSuccess(results))
            {
                // Connect processors module and inputs
                var processors = functionalPipeline.Modules.Where(m => m is AVProcessor);
                // Skipped when any capture connection failed, so processors are never wired to
                // partially connected captures.
                results.AddRange(ConnectProcessorsToXMSLModulesDownstream(processors).Results);
            }

            // Decoding: net clients to their displays and audio playbacks
            results.AddRange(ConnectNetClientsToXMSLModulesDownstream(functionalPipeline).Results);

            return AggregateResult.AreAllSuccess(results) ? new AggregateResult(ResultValue.Success, nameof(ConnectXMSLFollowingPipeline)) : new AggregateResult(results);
        }

        /// <summary>
        /// Stops at the first capture whose downstream connection fails, leaving later captures
        /// unconnected. A non-capture entry is logged and recorded as a failure, but the loop
        /// carries on.
        /// </summary>
        private AggregateResult ConnectCapturesToXMSLModulesDownstream(IEnumerable<IModule> modules)
        {
            var results = new List<Result>();

            foreach (var module in modules)
            {
                if (Pipeline.IsACaptureModule(module))
                {
                    // The capture is passed as IOutModules, the multi-output interface its
                    // downstream connections are read from.
                    var downStreamResult = ConnectXMSLCaptureToDownstreamModules(module as IOutModules);
                    results.AddRange(downStreamResult.Results);
                    if (downStreamResult.IsSuccess)
                    {
                        // Successful captures jump past the error below, which is reached only by
                        // non-capture modules.
                        continue;
                    }
                    else
                    {
                        // Later captures are not attempted once one fails.
                        break;
                    }
                }

                var info = $"{module.GetType().Name} #{module.ModuleID} found in module list supposed to contain only Capture modules!";
                Log.Error(info);
                results.Add(new Result(ResultValue.OperationFailed, $"{nameof(ConnectCapturesToXMSLModulesDownstream)}", info));
            }

            // Same collapsing rule as the other connection methods: one success entry, or every
            // collected Result when anything failed.
            return AggregateResult.AreAllSuccess(results) ? new AggregateResult(ResultValue.Success, nameof(ConnectCapturesToXMSLModulesDownstream)) : new AggregateResult(results);
        }
    }
}
