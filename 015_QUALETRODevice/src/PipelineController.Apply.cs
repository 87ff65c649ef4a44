using Nito.AsyncEx;
using QUALETRO.Device.Remoting.Utils;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Utilities.Device;
using Utilities.Internal.Shared;
using System.Collections.Concurrent;

namespace QUALETRO.Device
{
    /// <summary>
    /// Applies changes in overall pipeline to INDIVIDUAL MODULES
    /// ONLY: beyond attempting to protect against loop backs in AVProcessor, all validation is FIRST performed at
    /// the PIPELINE level
    /// </summary>
    internal partial class PipelineController
    {
        private AggregateResult ApplyChangesInternal(Pipeline pipeline, EncoderLocalPreview localPreview, Dictionary<string, Credentials> networkShareCredentials, 
            Dictionary<string, Credentials> streamCredentials, bool localChanges, bool isRecordingSupported, bool disableRecording, 
            EthernetInterfaceInformation ethernetInterface1, EthernetInterfaceInformation ethernetInterface2)
        {
            Log.Debug($"[PipelineController/ApplyChangesInternal] {(localChanges ? "(local change)" : "(external change)")}...");
            string method = "ApplyChanges";

            // Kept before any early return so local preview processing later works on the exact
            // pipeline passed in, not the reduced functional copy.
            pipelinePassedToApply = pipeline;

            // check if the interfaces settings have actually changed
            bool isInterfaceChange = false;
            if (ethernetInterface1 != null)
            {
                // A first interface, a changed IPv4 address or a different IPv6 list (order
                // included) marks a change; SequenceEqual throws if either IPv6 list is null.
                if (this.ethernetInterface1 == null || this.ethernetInterface1.Ipv4Address != ethernetInterface1.Ipv4Address ||
				!Enumerable.SequenceEqual(this.ethernetInterface1.Ipv6Addresses, ethernetInterface1.Ipv6Addresses))
                {
                    isInterfaceChange = true;
                }
            }
            else
            {
                // An interface that disappeared also counts as a change.
                if (this.ethernetInterface1 != null)
                {
                    isInterfaceChange = true;
                }
            }

            if (ethernetInterface2 != null)
            {
				if (this.ethernetInterface2 == null || this.ethernetInterface2.Ipv4Address != ethernetInterface2.Ipv4Address || 
				!Enumerable.SequenceEqual(this.ethernetInterface2.Ipv6Addresses, ethernetInterface2.Ipv6Addresses))
				{
				    isInterfaceChange = true;
				}
            }
            else
            {
                if (this.ethernetInterface2 != null)
                {
                    isInterfaceChange = true;
                }
            }

            // The interface comparison above must run before these fields are overwritten; the
            // stored copies are clones so later changes by the caller do not affect the next
            // comparison.
            this.ethernetInterface1 = ethernetInterface1?.DeepClone() as EthernetInterfaceInformation;
            this.ethernetInterface2 = ethernetInterface2?.DeepClone() as EthernetInterfaceInformation;

            // The interface state is recorded even when the pipeline is null, so a later call
            // compares against these interfaces.
            if (pipeline == null)
            {
                return new AggregateResult(ResultValue.NullParameter, method);
            }

            Log.Info($"ApplyChangesInternal Begins");

			//  leave in support for interface name conversion in routing destination override
			foreach (IModule module in pipeline.Modules)
			{
				Streamer<RTSPSettings> rtspStreamer;
				Streamer<RTPSettings> rtpStreamer;
				Streamer<MPEG2TSSettings> mpegTsStreamer;
				Streamer<SRTSettings> srtStreamer;
				Streamer<TalkbackStreamSettings> talkbackStreamer;

				if ((rtspStreamer = module as Streamer<RTSPSettings>) != null)
				{
					UpgradeNetworkInterfaceSettings(rtspStreamer.Settings);
				}
				else
				if ((rtpStreamer = module as Streamer<RTPSettings>) != null)
				{
					UpgradeNetworkInterfaceSettings(rtpStreamer.Settings);
				}
				else
				if ((mpegTsStreamer = module as Streamer<MPEG2TSSettings>) != null)
				{
					UpgradeNetworkInterfaceSettings(mpegTsStreamer.Settings);
				}
				else
				if ((srtStreamer = module as Streamer<SRTSettings>) != null)
				{
					UpgradeNetworkInterfaceSettings(srtStreamer.Settings);
				}
				else
				if ((talkbackStreamer = module as Streamer<TalkbackStreamSettings>) != null)
				{
					UpgradeNetworkInterfaceSettings(talkbackStreamer.Settings);
				}
			}

			// check if routing destination for any rtp/mpeg2ts/srt streamer produces a DNS lookup failure
			foreach (IModule module in pipeline.Modules)
			{
				// check rtp, udp, srt streamer has valid destination as part of IsValid check: valid DNS lookup
				if ((module is Streamer<RTPSettings>) || (module is Streamer<MPEG2TSSettings>) || (module is Streamer<SRTSettings>))
				{
					string[] ipv6Addresses;

					RoutingScheme routingScheme;
					string ipv4Address;
					string ipv6Address;
					bool isIPv6;
					if (module is Streamer<RTPSettings> rtpStreamer)
					{
						routingScheme = rtpStreamer.Settings.RoutingScheme;
						ipv4Address = rtpStreamer.Settings.UnicastAddress;
						ipv6Address = rtpStreamer.Settings.IPv6UnicastAddress;
						isIPv6 = rtpStreamer.Settings.IsNetworkInterfaceIPv6;
					}
					else
					if (module is Streamer<MPEG2TSSettings> mpegtsStreamer)
					{
						routingScheme = mpegtsStreamer.Settings.RoutingScheme;
						ipv4Address = mpegtsStreamer.Settings.UnicastAddress;
						ipv6Address = mpegtsStreamer.Settings.IPv6UnicastAddress;
						isIPv6 = mpegtsStreamer.Settings.IsNetworkInterfaceIPv6;
					}
					else
					{
						Streamer<SRTSettings> srtStreamer = module as Streamer<SRTSettings>;
						routingScheme = srtStreamer.Settings.RoutingScheme;
						ipv4Address = srtStreamer.Settings.UnicastAddress;
						ipv6Address = srtStreamer.Settings.IPv6UnicastAddress;
						isIPv6 = srtStreamer.Settings.IsNetworkInterfaceIPv6;

						if (srtStreamer.Settings.SrtMode == SrtProtocolType.Listener)
						{
							// A listener-mode SRT streamer does not dial out, so its destination
							// is replaced with loopback addresses, which pass the IP check below
							// without a DNS lookup.
							ipv4Address = "127.0.0.1";
							ipv6Address = "::1";
						}
					}

					// Only unicast routing has a single destination to resolve; other schemes skip
					// the lookup. The first unresolved name aborts the whole apply before any
					// module is touched.
					if (routingScheme == RoutingScheme.Unicast)
					{
						if (isIPv6)
						{
							// if it's already a valid IP address, don't bother with the lookup
							if (!IPAddressStringHelper.IsIPv6UnicastAddress(ipv6Address))
							{
								// The resolved addresses are not used; only the success of the
								// lookup matters.
								if (!DnsHostLookupHelper.TryGetHostAddressesIPv6(ipv6Address, out ipv6Addresses))
								{
									var failResult = new AggregateResult(ResultValue.LookupFailed, "ApplyChangesInternal", "DNS lookup failed for " + ipv6Address);
									return failResult;
								}
							}
						}
						else
						{
							// not a valid IP address, it's potentially a name to lookup
							if (!IPAddressStringHelper.IsIPv4UnicastAddress(ipv4Address) && !DnsHostLookupHelper.TryGetHostAddressesIPv4(ipv4Address, out ipv6Addresses))
							{
								var failResult = new AggregateResult(ResultValue.LookupFailed, "ApplyChangesInternal", "DNS lookup failed for " + ipv4Address);
								return failResult;
							}
						}
					}
				}
			}


			// replace references and try to reduce pipeline modules to ones that should be created
			Pipeline.ReducePipelineToMinimumFunctional(pipeline, out Pipeline newFunctionalPipeline);

            // Validation runs on the passed pipeline after the reduction call, and any violation
            // aborts before module changes begin.
            var pipelineValidatePreReduction = pipeline.Validate();

            if (pipelineValidatePreReduction.Count > 0)
            {
                return new AggregateResult(new PipelineViolationsResult(pipelineValidatePreReduction, "ApplyChangesInternal"));
            }

            Dictionary<Guid, IModule> matchedPipelineModuleByModuleID = new Dictionary<Guid, IModule>();
            HashSet<IModule> modulesToDestroy = new HashSet<IModule>();
            HashSet<IModule> modulesToCreateASAP = new HashSet<IModule>();
            HashSet<IModule> modulesToUpdate = new HashSet<IModule>();
            List<Result> accumulatedResults = new List<Result>();

            // Fills the matched, destroy, create and update collections that every later step
            // reads, so it must run before any of them.
            AnalyzePipelineChanges(currentFunctionalPipeline, newFunctionalPipeline, matchedPipelineModuleByModuleID, modulesToDestroy, modulesToCreateASAP, modulesToUpdate, streamCredentials, isRecordingSupported,
				disableRecording, isInterfaceChange);

			// add before calling get results for recorder changes
			accumulatedResults.AddRange(recorderNetworkShare.UpdateCredentials(networkShareCredentials).Results);
			// Credentials and the recording flag are stored before recorder analysis so it sees
			// the new values.
			this.streamCredentials.UpdateCredentials(streamCredentials);
            this.disableRecording = disableRecording;

			// collect AggregateResult
			AggregateResult recorderResults = AnalyzeRecoderChanges(currentFunctionalPipeline, newFunctionalPipeline, matchedPipelineModuleByModuleID,
                modulesToDestroy, modulesToCreateASAP, modulesToUpdate, networkShareCredentials, localChanges);

            accumulatedResults.AddRange(recorderResults.Results);

            // Runs before any destruction so fail-safe drawing can cover processors whose inputs
            // are about to go away.
            UpdateAVProcessorFailsafeBeforeNewPipeline(currentFunctionalPipeline, newFunctionalPipeline, modulesToDestroy);

            //
            //  Desired Order of Remaining Processing (see technical black box document for detailed requirements)
            //
            //   1.  Disconnect all processor input sources (AddressStringOrSDI)
            //   2.  Disconnect any outputs from upstream processors and processor inputs - AND - Remove any Xmsl links
            //   3.  Destroy (in this order) - must remember any streaming or recording currently active
            //          3a. audio outputs
            //          3b. captures
            //          3c. processor inputs
            //          3d. processors
            //   4.  Destroy downstream off due to pipeline change: encoders, streamers, recorders
            //   5.  Create/configure XMSL STREAMING/RECORDING modules: XmslFanOut, XmslFaultTolerantRecord, XmslLoopThrough (XMSL single modules for us)
            //   6.  Create/Configure (in this order) - must start streaming or recording if appropriate
            //          6a. captures
            //          6b. VideoProcessorSource/AudioProcessorSource for newly created captures
            //          6c. processors, processor inputs and their XMSL pulling state
            //          6d. encoders
            //          6e. streamers
            //          6f. recorders
            //          6g. CADs
            //   7.  Connect all processor inputs
            //   8.  Connect up XmslLink modules for XmslFanOut and XmslLoopThrough modules
            //   9.  Start XMSL sources/setting/pulling as needed
            //  10.  If any encoders implicitly paired with streamers and streamers are active, make sure to start encoders (XMSL)
            //  11.  Start streaming if any streamers were active
            //  12.  Start recording if any recorders were active
            // 
            //   NOTE: as of September 2018, device still must manage some order of creation implicitly (encoders and audio streamers are the main ones)

            AggregateResult modificationResult;

            // DISCONNECT processor input sources
            modificationResult = DisconnectProcessorSources(modulesToUpdate.Where(m => m is VideoProcessorSource || m is AudioProcessorSource));
            // Processor sources are disconnected first so no processor still pulls from a capture
            // that is destroyed below.
            accumulatedResults.AddRange(modificationResult.Results);

            // DISCONNECT Streamers and Recorders because they consume from Encoders here,
            // necessary to satisfy XMSL OUTPUT port locking somewhere way down the chain.
            modificationResult = DisconnectStreamersAndRecorders(modulesToUpdate.Where(m => (m is Recorder || StreamerHelper.IsAStreamerModule(m))));
            // Streamers and recorders consume from encoders and must let go before encoders are
            // destroyed.
            accumulatedResults.AddRange(modificationResult.Results);

            // disconnect audio inputs
            modificationResult = DisconnectAnalogAudioOutputs(modulesToUpdate.Where(m => m is AnalogAudioOutput));
            accumulatedResults.AddRange(modificationResult.Results);

            // DESTROY in this order
            //      3a. audio outputs
            //      3b. captures
            //      3d. processor inputs
            //      3e. processors

            // destroy / remove audio modules
            modificationResult = DestroyModules(modulesToDestroy.Where(m => m is AnalogAudioOutput));
            accumulatedResults.AddRange(modificationResult.Results);

            // destroy / remove decoder paths (net clients, displays, audio playbacks)
            modificationResult = DestroyModules(modulesToDestroy.Where(m => IsADecoderPathModule(m)));
            accumulatedResults.AddRange(modificationResult.Results);

            // destroy / remove captures
            modificationResult = DestroyModules(modulesToDestroy.Where(m => Pipeline.IsACaptureModule(m)));
            accumulatedResults.AddRange(modificationResult.Results);

            // destroy / processor inputs
            modificationResult = DestroyModules(modulesToDestroy.Where(m => m is VideoProcessorSource || m is AudioProcessorSource));
            accumulatedResults.AddRange(modificationResult.Results);

            // destroy / remove AV processors
            modificationResult = DestroyModules(modulesToDestroy.Where(m => m is AVProcessor));
            accumulatedResults.AddRange(modificationResult.Results);

            // destroy / remove Encoders
            // ************ Destroying all encoders, disabling encoder behaviours around audio settings upon module close.
            List<IModule> toBeMadeEncoders = modulesToDestroy.Where(m=>m is Encoder).ToList();

            // Each destroyed encoder reports its audio bitrate and AAC profile as no longer
            // overridden, so listeners drop stale override state.
            foreach (IModule encoderModule in toBeMadeEncoders)
            {
                AudioSettingsOverridden?.Invoke(this, new AudioSettingsOverrideEventArgs(new EncoderInformation()
                {
                    EncoderModuleID = encoderModule.ModuleID,
                    IsAudioBitrateOverridden = false,
                    IsAudioAACProfileOverridden = false
                }));
            }
            modificationResult = DestroyModules(toBeMadeEncoders);
            accumulatedResults.AddRange(modificationResult.Results);

            var modulesToDestroyStreamers = modulesToDestroy.Where(m => StreamerHelper.IsAStreamerModule(m));
            // dispatch StreamActionChanged event
            foreach (IModule module in modulesToDestroyStreamers)
            {
                // Stream and recorder stop events are raised before their modules are destroyed,
                // so listeners still see their IDs.
                StreamActionChanged?.Invoke(this, new StreamerActionEventArgs(module.ModuleID, false));
            }
            // destroy / remove recorders
            var modulesToDestroyRecorders = modulesToDestroy.Where(m => m is Recorder); ;
            // dispatch RecorderStateChanged event
            foreach (IModule module in modulesToDestroyRecorders)
            {
                RecorderStateChanged?.Invoke(this, new RecorderEventArgs(module.ModuleID, false, ((Recorder)module).Settings.IsRecordingScheduled, true));
            }
            // The lazy queries are enumerated again here; they read modulesToDestroy, which is
            // unchanged since the events above.
            modificationResult = DestroyModules(modulesToDestroyStreamers);
            accumulatedResults.AddRange(modificationResult.Results);
            modificationResult = DestroyModules(modulesToDestroyRecorders);
            accumulatedResults.AddRange(modificationResult.Results);

            // CREATE/Configure
            //      6a. captures
            //      6b. VideoProcessorSource/AudioProcessorSource for newly created captures
            //      6c. processors, processor inputs and their XMSL pulling state
            //      6d. encoders
            //      6e. streamers
            //      6f. recorders
            //      6g. CADs

            // create/configure captures
            modificationResult = CreateCaptureModules(modulesToCreateASAP.Where(m => (Pipeline.IsACaptureModule(m))), matchedPipelineModuleByModuleID);
            accumulatedResults.AddRange(modificationResult.Results);
            Log.Debug($"Trying to create capture modules - signal might be present now...");

			// Runs over every capture in the new pipeline, not only newly created ones, so
			// existing captures also get XMSL modules where needed.
			modificationResult = CreateXMSLCaptureModulesIfNeeded(newFunctionalPipeline.Modules.Where(m => Pipeline.IsACaptureModule(m)));
			accumulatedResults.AddRange(modificationResult.Results);

			// create processors, processor inputs and XMSL pulling
			modificationResult = CreateProcessorModules(modulesToCreateASAP.Where(m => m is AVProcessor), matchedPipelineModuleByModuleID);
            accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateEncoderModules(modulesToCreateASAP.Where(m => m is Encoder), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			// Streamer types are created one type at a time in this fixed order.
			modificationResult = CreateStreamerModules(modulesToCreateASAP.Where(m => m is Streamer<RTSPSettings>), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateStreamerModules(modulesToCreateASAP.Where(m => m is Streamer<MPEG2TSSettings>), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateStreamerModules(modulesToCreateASAP.Where(m => m is Streamer<SRTSettings>), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateStreamerModules(modulesToCreateASAP.Where(m => m is Streamer<RTMPSettings>), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateStreamerModules(modulesToCreateASAP.Where(m => m is Streamer<RTPSettings>), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateStreamerModules(modulesToCreateASAP.Where(m => m is Streamer<HLSSettings>), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateStreamerModules(modulesToCreateASAP.Where(m => m is Streamer<TalkbackStreamSettings>), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateRecorderModules(modulesToCreateASAP.Where(m => m is Recorder), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			var analogAudioOutputModules = modulesToCreateASAP.Where(m => m is AnalogAudioOutput);
			modificationResult = CreateAnalogAudioOutputModules(analogAudioOutputModules, matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			modificationResult = CreateDecoderModules(modulesToCreateASAP.Where(m => IsADecoderPathModule(m)), matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

			// clone Processor Sources to relay states - do NOT attempt to connect to pipeline or create XMSL this early
			var videoAudioProcessorSourceModules = modulesToCreateASAP.Where(m => m is VideoProcessorSource || m is AudioProcessorSource);

			foreach (IModule module in videoAudioProcessorSourceModules)
			{
				// Processor sources are only cloned into the current pipeline here so their states
				// are tracked; connection and XMSL creation happen later, once upstream captures
				// and processors exist.
				IModule deepClone = module.DeepClone() as IModule;
				currentFunctionalPipeline.Modules.Add(deepClone);
				matchedPipelineModuleByModuleID[module.ModuleID] = deepClone;
			}

			// perform this connection step
			modificationResult = ConnectPipelineFollowingReference(newFunctionalPipeline, matchedPipelineModuleByModuleID);
			accumulatedResults.AddRange(modificationResult.Results);

            // Select Recorder Modules in reference pipeline and split them by whether they are fed at input
            var recorderModules = newFunctionalPipeline.Modules.Where(m => m is Recorder).ToList();
			HashSet<IModule> recorderModulesFedAtInput = new HashSet<IModule>();
            HashSet<IModule> recorderModulesNotFedAtInput = new HashSet<IModule>();

			foreach (var module in recorderModules)
			{
                // Recorders fed at input get XMSL modules; the rest have their XMSL modules
                // destroyed further down and are reported as not recording.
                if(IsRecorderFedAtInput(module as Recorder))
                {
					recorderModulesFedAtInput.Add(module);
				}
                else
                {
					recorderModulesNotFedAtInput.Add(module);
				}
			}
			modificationResult = CreateXMSLRecorderModulesIfNeeded(recorderModulesFedAtInput);
			accumulatedResults.AddRange(modificationResult.Results);

			// setup XmslLink, XmslLoopThrough, XmslFanOut Output->Input remapping
			modificationResult = ConnectXMSLFollowingPipeline(currentFunctionalPipeline);
			accumulatedResults.AddRange(modificationResult.Results);

			// set XMSL actions streaming/recording - inputs must already be connected for everything to go smoothly
			modificationResult = ApplyUserActionToXMSLFollowingPipeline(currentFunctionalPipeline);
			accumulatedResults.AddRange(modificationResult.Results);

            // AFTER everything is faulted over and started, stop the fail safe drawing modules that are no longer needed
            StopAVProcessorFailsafeWhenCaptureAvailable(currentFunctionalPipeline);

			DestroyXMSLModules(recorderModulesNotFedAtInput);

			// dispatch RecorderStateChanged event
            foreach (IModule module in recorderModulesNotFedAtInput)
             {
				RecorderStateChanged?.Invoke(this, new RecorderEventArgs(module.ModuleID, false, ((Recorder)module).Settings.IsRecordingScheduled, null));
			}

            // dispatch RecorderStateChanged Event on any recorder modules that are still left over
            foreach ( var module in newFunctionalPipeline.Modules.Where(m => m is Recorder))
            {
                // The recorder counts as recording only if its XMSL instance exists and that
                // handle has an open file count; recorderState is false when no open-file entry
                // refers to this module, otherwise null.
                var xmslModuleEntry = xmslInstanceDataByModuleID.TryGetValue(module.ModuleID, out XmslModuleData xmslModuleEntryUnwrapped);

                var isRecorderInPlay = recorderFileOpenCountByModuleHandle.Values.Any(m => m.Item2.ModuleID == module.ModuleID);
                bool? recorderState = null;
                if (isRecorderInPlay == false) recorderState = false;

                RecorderStateChanged?.Invoke(this, new RecorderEventArgs(module.ModuleID, xmslModuleEntry && this.recorderFileOpenCountByModuleHandle.ContainsKey(xmslModuleEntryUnwrapped.Handle), ((Recorder)module).Settings.IsRecordingScheduled, recorderState));
            }

            // cleanup
            CleanupPipelineAfterApply(currentFunctionalPipeline);

            Log.Info($"PerformLocalPreviewPostApplyProcessing Begins...");
            // reconfigure local preview last
            accumulatedResults.Add(PerformLocalPreviewPostApplyProcessing(localPreview, pipelinePassedToApply));
            Log.Info($"PerformLocalPreviewPostApplyProcessing Ends");

			// A null preview is replaced by a default one built from the device serial number, so
			// the stored preview is never null.
			this.localPreviewPassedToApply = localPreview?.DeepClone() as EncoderLocalPreview ?? new EncoderLocalPreview(lowLevelFrontEnd.DeviceInformation.m_szSerialNumber);

			Log.Info($"ApplyChangesInternal Ends");
			
			// Any single failure returns every accumulated result; otherwise only one success
			// result is returned.
			if (AggregateResult.AreAllSuccess(accumulatedResults))
            {
                return new AggregateResult(ResultValue.Success, method);
            }
            else
            {
                return new AggregateResult(accumulatedResults);
            }
        }

        private void CleanupPipelineAfterApply(Pipeline currentFunctionalPipeline)
        {
            // destroy modules if there isn't a capture, fail safe AV processor or decoder's net receiver among their upstream root modules
            List<IModule> modulesToDestroyForCleanup = new List<IModule>();
            foreach (IModule module in currentFunctionalPipeline.Modules)
            {
                List<IModule> upstreamRootModules = new List<IModule>();
                GetUpstreamRootModules(module, upstreamRootModules);

                // A module survives cleanup only when one of its upstream roots is a capture or a
                // processor with input fail-safe enabled.
                IModule failsafeProcessor = upstreamRootModules.FirstOrDefault(m => (m as AVProcessor)?.Settings?.InputFailSafe == true);

                if (upstreamRootModules.FirstOrDefault(m => Pipeline.IsACaptureModule(m)) == null && failsafeProcessor == null
                    && upstreamRootModules.FirstOrDefault(m => IsADecoderPathModule(m)) == null)
                {
                    modulesToDestroyForCleanup.Add(module);
                }
            }
            // Destruction is deferred to a separate loop so the pipeline module list is not
            // changed while it is being enumerated.
            foreach (IModule module in modulesToDestroyForCleanup)
            {
                // cleanup
                DestroyModule(module);
            }

            // cleanup orphaned streams in cache
            List<IModule> modules = new List<IModule>(currentFunctionalPipeline.Modules.Where(m => m is Streamer<RTMPSettings> || m is Streamer<RTSPSettings>));
            // Only RTMP and RTSP streamers still present keep their cached stream credentials.
            streamCredentials.Cleanup(modules);
        }

        /// <summary>
        /// stop the fail safe drawing module of any fail safe AV processor with no active downstream streamer or recorder
        /// </summary>
        /// <param name="currentFunctionalPipeline"></param>
        private void StopAVProcessorFailsafeWhenCaptureAvailable(Pipeline currentFunctionalPipeline)
        {
            foreach (IModule module in currentFunctionalPipeline.Modules)
            {
                // Only fail-safe processors own a fail-safe drawing module; others are skipped.
                if (module is AVProcessor avProcessor && avProcessor.Settings.InputFailSafe)
                {
                    List<IModule> activeUpstreamCaptures = new List<IModule>();
                    List<VideoCapture> videoCaptures = new List<VideoCapture>();

                    GetUpstreamActiveCaptures(avProcessor, activeUpstreamCaptures, videoCaptures);
                    List<IModule> enabledUpstreamCaptures = new List<IModule>();
                    List<VideoCapture> enabledVideoCaptures = new List<VideoCapture>();
                    GetUpstreamEnabledCaptures(avProcessor, enabledUpstreamCaptures, enabledVideoCaptures);

                    // The drawing source is stopped only when nothing downstream is streaming or
                    // recording; the capture lists gathered above do not affect this decision.
                    if (IsDownstreamAnyStreamerOrRecorderActive(avProcessor) == false)
                    {
                        if( xmslFailSafeByAVProcessorID.TryGetValue(avProcessor.ModuleID, out XmslModuleData entry))
                        {
                            ulong handle = entry.Handle;

                            // A failed stop is logged only; the apply result is not affected.
                            var result = NativeMethods.Xmsl_StopSource(handle);
                            if (result == LowLevelReturnCode.Ok)
                            {
                                string meesage = $"Fail safe drawing module {handle} for AVProcessor #{avProcessor.ModuleID} is stopped";
                                Log.Info(meesage);
                            }
                            else
                            {
                                string meesage = $"Fail safe drawing module {handle} for AVProcessor #{avProcessor.ModuleID} failed Stop command with return code {result}";
                                Log.Error(meesage);
                            }
                        }                        
                    }
                }
            }
        }
    }
}
