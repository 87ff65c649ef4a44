/*
 * Works out, for the XMSL media layer, which capture sources feed a module, starts or stops each
 * capture source, and handles the native events for monitor hot plug, stream-server readiness and
 * recorder file open/close. Most paths find the upstream root captures of a module and read each
 * capture's UserAction and its port's signal state. Module IDs map to native handles through
 * xmslInstanceDataByModuleID, and handlers also map handles back to IDs. Event handlers take
 * pipelineChangeAsyncLock and look modules up in currentFunctionalPipeline. Recorder handling
 * keeps two maps across events: an open-file count per handle and a network-share token per file
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using QUALETRO.Types;
using Encoder = QUALETRO.Types.Encoder;

using Utilities.Device;

namespace QUALETRO.Device
{
	internal partial class PipelineController
	{
		/// <summary>
		/// Returns true when the captures upstream give neither audio nor video, or when the audio
		/// and video they give both match what the terminal's XMSL data expects. For example, a
		/// terminal expecting audio and video whose only live source is audio gives false. If the
		/// terminal has no XMSL data or no upstream roots, the caller's fallback flag is returned
		/// instead.
		/// </summary>
		private bool IsStreamerOrRecorderAVSettingCompatibleWithCurrentInputSignals( IModule terminalModule, bool considerCompatibleOnInsufficientData )
		{
			XmslModuleData terminalModuleData;
			if ( !xmslInstanceDataByModuleID.TryGetValue( terminalModule.ModuleID, out terminalModuleData ) )
			{
				return considerCompatibleOnInsufficientData;
			}

			List<IModule> rootModulesInSignalPath = new List<IModule> ();

			// Fills the list with the modules at the head of each signal path that ends at the
			// terminal.
			GetUpstreamRootModules( terminalModule, rootModulesInSignalPath );

			if ( rootModulesInSignalPath.Count == 0 )
			{
				return considerCompatibleOnInsufficientData;
			}

			bool audioIsAvailable = false;
			bool videoIsAvailable = false;

			// Holds the input-signal lock for the whole loop, so every port is read from the same
			// snapshot of signal state.
			using ( inputSignalInfoAsyncLock.Lock() )
			{
				foreach ( IModule rootModule in rootModulesInSignalPath )
				{
					AudioCapture audioCapture = rootModule as AudioCapture;

					var analogAudioCapture = rootModule as AnalogAudioCapture;

					var microphoneCapture = rootModule as MicrophoneCapture;

					VideoCapture videoCapture = rootModule as VideoCapture;

					if ( audioCapture != default(AudioCapture) || analogAudioCapture != default ( AnalogAudioCapture ) || microphoneCapture != default ( MicrophoneCapture ) || videoCapture != default(VideoCapture) )
					{

						// Takes the port from whichever cast succeeded; the enclosing check
						// ensures at least one did, so the final VideoCapture fallback is reached
						// only for a video capture.
						var portIndex = audioCapture?.PortIndex ?? analogAudioCapture?.PortIndex ?? microphoneCapture?.PortIndex ?? videoCapture.PortIndex;

						// Only the audio-type captures are read here; a VideoCapture's own
						// UserAction is checked later, inside the video branch.
						var sourceCaptureIsOn = ( audioCapture?.Settings?.UserAction ?? analogAudioCapture?.Settings?.UserAction ?? microphoneCapture?.Settings?.UserAction ?? default ) == UserAction.Start;

						InputSignalInfo signalInfo;

						// A root whose port has no signal entry adds no audio or video.
						if ( inputSignalInfoByPortIndex.TryGetValue ( portIndex, out signalInfo ) )
						{
							if ( Pipeline.IsAnAudioCaptureModule ( rootModule ) )
							{
								if ( sourceCaptureIsOn )
								{
									if ( signalInfo.IsAudioPresent )
									{
										audioIsAvailable = true;
									}
									else if ( audioCapture != default ( AudioCapture ) )
									{
										// When the port carries no audio, only a plain
										// AudioCapture can still report audio, through its
										// fail-safe setting; analog and microphone captures leave
										// the flag as it was.
										audioIsAvailable = audioCapture.Settings.FailSafeAudioEnabled;
										Log.Info ( $"AudioCapture fail safe provide audio = {audioIsAvailable}" );
									}
								}
							}

							if ( videoCapture != default(VideoCapture) )
							{
								// The VideoCapture by default transmit audio, but some VideoCapture
								// are muted if we plug them to a AVProcessor, and other not muted.
								// The only way to know if the Video capture is Muted is to check every Outs and
								// see if one output is a VideoProcessorSource pluged into a AVProcessor (not dummy)

								if ( signalInfo.IsVideoPresent )
								{
									videoIsAvailable = true;
								}
								else
								{
									// With no video on the port, a started capture still counts as
									// video when one of its outputs is a VideoProcessorSource that
									// feeds an AVProcessor with a fail-safe entry.
									foreach ( IModule module in videoCapture.Outs )
									{
										VideoProcessorSource source = module as VideoProcessorSource;
										if ( source != default ( VideoProcessorSource ) )
										{
											if ( source.Out != default ( IModule ) )
											{
												AVProcessor avProcessor = source.Out as AVProcessor;

												// avProcessor != null means it's not a QUALETRO.Types.Composite
												if ( avProcessor != default ( AVProcessor ) )
												{
													// We want to manage the UserAction. When it's muted, the failsafe should be disable
													if ( videoCapture.Settings.UserAction == UserAction.Start && xmslFailSafeByAVProcessorID.ContainsKey ( avProcessor.ModuleID ) )
													{
														videoIsAvailable = true;
													}
												}
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// A root that is none of the four capture types is only logged and adds
						// nothing to either flag.
						Log.Warn ( $"{terminalModule.GetType ().Name} {terminalModule.ModuleID} has upstream root " +
							$"module {rootModule?.GetType ().Name ?? "null"} {rootModule?.ModuleID.ToString () ?? string.Empty} which is neither a audio or video capture module - should not happen" );
					}
				}
			}

			// An encoder that feeds the terminal directly limits what counts. An audio-only
			// encoder forces video to false, so a terminal expecting only audio can still match.
			var encoder = ( terminalModule as IInModule )?.In as Encoder;
			if ( encoder != default ( Encoder ) )
			{
				if ( encoder.Settings.ContentTypesUsed == AVCombination.Audio )
				{
					videoIsAvailable = false;
				}

				if ( encoder.Settings.ContentTypesUsed == AVCombination.Video )
				{
					audioIsAvailable = false;
				}
			}

			// Example: audio true and video false, with the terminal expecting audio only, gives
			// true; the same flags with a terminal expecting both give false.
			bool result = (!audioIsAvailable && !videoIsAvailable) ||
				( terminalModuleData.ExpectsAudio == audioIsAvailable && terminalModuleData.ExpectsVideo == videoIsAvailable );

			return result;
		}

		/// <summary>
		/// Starts or stops every capture module according to its UserAction, then every decoder's
		/// net client (ApplyUserActionToXMSLNetClients). A failure on one
		/// module does not stop the loop; each outcome is collected.
		/// </summary>
		private AggregateResult ApplyUserActionToXMSLFollowingPipeline( Pipeline pipeline )
		{
			string functionName = "ApplyUserActionToXMSLFollowingPipeline";

			List<Result> results = new List<Result>();

			// Only capture modules are driven here; decoder-side net clients are handled after the
			// loop.
			foreach ( IModule module in pipeline.Modules.Where ( ( m ) => Pipeline.IsACaptureModule ( m ) ) )
			{
				VideoCapture videoCapture = module as VideoCapture;
				AudioCapture audioCapture = module as AudioCapture;
				AnalogAudioCapture analogAudioCapture = module as AnalogAudioCapture;
				MicrophoneCapture microphoneCapture = module as MicrophoneCapture;

				XmslModuleData moduleData;

				if ( xmslInstanceDataByModuleID.TryGetValue ( module.ModuleID, out moduleData ) )
				{
					// Reads UserAction from whichever capture cast succeeded, trying video, audio,
					// analog and microphone in that order.
					var userAction = videoCapture?.Settings.UserAction ?? audioCapture?.Settings.UserAction ?? analogAudioCapture?.Settings.UserAction ?? microphoneCapture.Settings.UserAction;

					// An analog audio capture taken for talkback runs as a started one does.
					if ( userAction == UserAction.Talkback )
					{
						userAction = UserAction.Start;
					}

					LowLevelReturnCode returnCode;

					// Any action other than Start, after the talkback remap, sends a stop.
					if ( userAction == UserAction.Start )
					{
						returnCode = NativeMethods.Xmsl_StartSource ( moduleData.Handle );
					}
					else
					{
						returnCode = NativeMethods.Xmsl_StopSource ( moduleData.Handle );
					}

					if ( returnCode == LowLevelReturnCode.Ok )
					{
						string msg = $"{module.GetType().Name} module #{module.ModuleID} {moduleData.Handle} is {(userAction == UserAction.Start?"started":"stopped")}";

						// The local-preview cache is updated only when the native call succeeded,
						// so it tracks the state the source actually reached.
						LocalPreview_UpdateCacheWithStartState( moduleData.Handle, userAction );

						Log.Info ( msg );

						results.Add ( new LowLevelResult ( returnCode, functionName, msg ) );
					}
					else
					{
						string msg = $"{module.GetType().Name} module #{module.ModuleID} {moduleData.Handle} failed {(userAction == UserAction.Start?"Start":"Stop")} command with return code {returnCode}";

						Log.Error ( msg );

						results.Add ( new LowLevelResult ( returnCode, functionName, msg ) );
					}
				}
				else
				{
					string msg = $"Unable to find XMSL handle for {module.GetType().Name} module #{module.ModuleID} - assuming no input";

					Log.Warn ( msg );

					// A capture with no native handle is reported as having no input signal rather
					// than as a native error.
					results.Add ( new Result ( ResultValue.NoInputSignal, functionName, msg ) );
				}
			}

			// Net-client results are appended after the capture results, so both count in the
			// success check.
			results.AddRange ( ApplyUserActionToXMSLNetClients ( pipeline ) );

			// When every result succeeds, they collapse into one SuccessNoChange; otherwise the
			// full list is returned, successes included.
			if ( AggregateResult.AreAllSuccess ( results ) )
			{
				return new AggregateResult ( ResultValue.SuccessNoChange, functionName );
			}
			else
			{
				return new AggregateResult ( results );
			}
		}

		/// <summary>
		/// Maps a pipeline module type to the name of its XMSL module type. The three audio capture
		/// types all map to AudioCapture. Streamer and NetReceiver are matched by generic type
		/// definition, so typeof(Streamer&lt;RTSPSettings&gt;) gives NetServer whatever its
		/// settings type. A null type gives "(No module)" and any unlisted type gives "(Unknown
		/// module type)".
		/// </summary>
		private string GetXMSLModuleTypeFromPipelineModule( Type moduleType )
		{
			if ( moduleType == default(Type) )
			{
				return "(No module)";
			}
			else if ( moduleType == typeof(VideoCapture) )
			{
				return "VideoCapture";
			}
			else if ( moduleType == typeof ( AudioCapture ) || moduleType == typeof ( AnalogAudioCapture ) || moduleType == typeof(MicrophoneCapture) )
			{
				return "AudioCapture";
			}
            else if (moduleType == typeof(AVProcessor))
            {
                return "Compositor";
            }
            else if (moduleType == typeof(Recorder))
            {
                return "FileWriter";
            }
            else if (moduleType.IsGenericType && moduleType.GetGenericTypeDefinition() ==
                typeof(Streamer<>))
            {
                return "NetServer";
            }
            else if (moduleType == typeof(AnalogAudioOutput) || moduleType == typeof(QUALETRO.Types.Decoder.LocalAudioOut))
            {
                return "AudioPlayback";
            }
            else if (moduleType == typeof(QUALETRO.Types.Decoder.LocalVideoOut))
            {
                return "Display";
            }
            else if (moduleType.IsGenericType && moduleType.GetGenericTypeDefinition() == typeof(QUALETRO.Types.Decoder.NetReceiver<>))
            {
                return "NetClient";
            }
            else
            {
                return "(Unknown module type)";
            }
        }

        #region Event handling

		private async void MonitorHotPlugDetectedHandlerAsync(object sender, XMSLMonitorHotPlugDetectedEventArgs e)
		{
			// The whole handler runs under the pipeline-change lock, so it cannot overlap a
			// pipeline apply; after ConfigureAwait(false) it may continue on a pool thread.
			using ( await pipelineChangeAsyncLock.LockAsync ().ConfigureAwait ( false ) )
			{
				bool isCablePlugged = e.IsPlugged;
				bool passthroughCapable = false;
				string terminalModuleType = string.Empty;
				string edid = string.Empty;
				VideoMode videoMode = new VideoMode();

				// Ports other than the on-board display port are video inputs. When plugged, the
				// full passthrough details are queried; when unplugged, only the capability is
				// read. Either way PassthroughChanged is raised with the port index.
				if ( !e.IsOnBoardDisplayPort )
				{
					if ( e.IsPlugged )
					{
						lowLevelFrontEnd.GetPassthroughInformation (
							e.VideoInPortIndex,
							out passthroughCapable,
							out edid,
							out terminalModuleType,
							out videoMode );
					}
					else
					{
						passthroughCapable = lowLevelFrontEnd.IsPassthroughCapable ( e.VideoInPortIndex );
					}

					PassthroughChanged?.Invoke ( this, new PassthroughEventArgs ( passthroughCapable, isCablePlugged, terminalModuleType, edid, videoMode, (int)e.VideoInPortIndex ) );
				}
				else
				{
					// For the on-board display port, the new plug state is stored and
					// local-preview post-processing is re-run with the arguments kept from the
					// last apply.
					isDisplayPortPlugged = e.IsPlugged;

					PerformLocalPreviewPostApplyProcessing ( localPreviewPassedToApply, pipelinePassedToApply );
				}
			}
		}

		private async void NetServerIsReadyHandlerAsync( object sender, XMSLNetServerEventArgs e )
		{
			// Copies the event delegate once, so the null check and the later Invoke use the same
			// handler list; with no subscriber the handler does nothing.
			var tmp = NetServerStateChanged;
			// Stays true unless the streamer is found in the current pipeline and its address
			// check says otherwise.
			bool isStreamSourceAddressUnavailable = true;

			if ( tmp != null )
			{
				KeyValuePair<Guid, XmslModuleData> streamerEntry;

				string streamFriendlyName = string.Empty;

				using ( await pipelineChangeAsyncLock.LockAsync ().ConfigureAwait ( false ) )
				{
					// Finds the module ID from the native handle; when no entry matches,
					// FirstOrDefault gives a default pair whose key is Guid.Empty.
					streamerEntry = xmslInstanceDataByModuleID.FirstOrDefault ( p => p.Value.Handle == e.ModuleHandle );

					if ( streamerEntry.Key != Guid.Empty )
					{
						// Need to store the friendly name separately,
						// because the module can be changed but the streamer settings may still get a callback

						var streamer = currentFunctionalPipeline.Modules.FirstOrDefault ( m => m.ModuleID == streamerEntry.Key );

						if ( streamer != default ( IModule ) )
						{
							var settings = StreamingProtocolSettingsBase.GetStreamBaseSettings(streamer);

							if ( settings != default ( StreamingProtocolSettingsBase ) )
							{
								streamFriendlyName = settings.FriendlyName;
							}

							isStreamSourceAddressUnavailable = IsStreamSourceAddressUnavailable ( streamer );
						}
					}
				}

				// The lock is taken again and the streamer looked up again, because the pipeline
				// may have changed while the lock was released.
				if ( streamerEntry.Key != Guid.Empty )
				{
					StreamingProtocol protocol = StreamingProtocol.RTSP;
					PixelFormat pixelFormat = PixelFormat.Unknown;
					// These defaults reach the event only when the streamer is no longer in the
					// pipeline; otherwise the encoder lookup below overwrites them.
					FrameRate frameRate = new FrameRate() { Numerator = 60, Denominator = 1 };
					bool isAudioPresent = false;
					AACProfile audioProfile = AACProfile.Unknown;
					bool streamCredentialsExist = false;
					var serverURL = e.ServerURL;

					using ( await pipelineChangeAsyncLock.LockAsync().ConfigureAwait(false) )
					{
						var streamer = (currentFunctionalPipeline.Modules.FirstOrDefault ( m => m.ModuleID == streamerEntry.Key ));

						if ( streamer != default ( IModule ) )
						{
							if ( streamer is Streamer<RTSPSettings> )
							{
								Streamer<RTSPSettings> rtsp = streamer as Streamer<RTSPSettings>;

								protocol = StreamingProtocol.RTSP;

								string hostname = string.Empty;
								// When a hostname resolves, the URL is rebuilt from the stream
								// settings and replaces the one the native event reported.
								TryResolveStreamSourceHostname ( streamer, ref hostname );
								if ( !string.IsNullOrEmpty ( hostname ) )
								{
									serverURL = rtsp.Settings.GetStreamURL ( hostname );
								}

								// RTSP credentials are looked up by path suffix, RTMP credentials
								// by push location; the other protocols report no credentials.
								var credentials = streamCredentials.RetrieveCredentials ( rtsp.Settings.PathSuffix );

								streamCredentialsExist = ( credentials != default(QUALETRO.Types.Credentials) );
							}
							else if ( streamer is Streamer<RTPSettings> )
							{
								protocol = StreamingProtocol.RTP;
							}
							else if ( streamer is Streamer<RTMPSettings> )
							{
								var rtmp = streamer as Streamer<RTMPSettings>;

								protocol = StreamingProtocol.RTMP;

								var credentials = streamCredentials.RetrieveCredentials ( rtmp.Settings.PushLocation );

								streamCredentialsExist = (credentials != default(Credentials));
							}
							else if ( streamer is Streamer<MPEG2TSSettings> )
							{
								protocol = StreamingProtocol.MPEG2TS;
							}
							else if ( streamer is Streamer<SRTSettings> )
							{
								protocol = StreamingProtocol.SRT;
							}
							else if ( streamer is Streamer<HLSSettings> )
							{
								var hls = streamer as Streamer<HLSSettings>;

								protocol = StreamingProtocol.HLS;

								string hostname = string.Empty;
								TryResolveStreamSourceHostname ( streamer, ref hostname );
								if ( !string.IsNullOrEmpty ( hostname ) )
								{
									serverURL = hls.Settings.GetStreamURL ( hostname );
								}
							}

							// The frame size from this lookup is discarded; the event takes its
							// size from a deep clone of the stored XMSL data instead.
							GetStreamSettingsFromEncoderAndUp ( streamer as IInModule, out pixelFormat, out Size frameSize, out frameRate );

							GetAudioEncodingInfo ( ( streamer as IInModule ).In as Encoder, out isAudioPresent, out audioProfile );
						}
					}

					// The event is raised after the lock is released, so subscribers run outside
					// it.
					tmp.Invoke ( this, new StreamerEventArgs (
						streamerEntry.Key,
						e.IsReady,
						serverURL,
						protocol,
						e.SessionProtocol,
						streamFriendlyName,
						streamerEntry.Value?.FrameSize?.DeepClone() as Size,
						frameRate,
						pixelFormat,
						isAudioPresent,
						audioProfile,
						streamCredentialsExist,
						isStreamSourceAddressUnavailable ) );
				}
			}
		}

		private async void FileWriteOpenClosedHandlerAsync( object sender, XMSLFileOpenClosedEventArgs e )
		{
            Log.Debug ( $"[Recorder] IsOpening= {e.IsOpening} path= {e.FilePath} Duration = {e.FileDuration} ");
            // Delete if duration <= 5 sec
            if ( !e.IsOpening && (e.FileDuration <= TimeSpan.FromSeconds( 5 ) ))
            {
                // On close, a recording of five seconds or less is deleted. First the drive
                // holding its folder must answer within the default timeout, and the file must
                // exist. A failed delete is logged and not rethrown. This runs before any lock is
                // taken and whether or not anyone subscribes.
                DriveUtils.DriveInformation info;

                if ( DriveUtils.GetDriveInfo( System.IO.Directory.GetParent(e.FilePath).FullName, out info, DriveUtils.GetDriveInfoDefaultTimeout)
                    && System.IO.File.Exists ( e.FilePath ) )
                {
                    try
                    {
                        System.IO.File.Delete ( e.FilePath );

                        Log.Info ( $"[Recorder] Delete file because file duration is smaller than 5 secondes: File duration: {e.FileDuration} " +
                            $"File path: {e.FilePath} Module: {e.ModuleHandle} " );
                    }
                    catch ( Exception ex )
                    {
                        Log.Info ( $"[Recorder] Impossible to delete the file even if it's smaller than 5 secondes: File path: {e.FilePath} " +
                            $"Module: {e.ModuleHandle} Exception: {ex}" );
                    }
                }
                else
                {
                    Log.Info ( $"[Recorder] {e.FilePath} doesn't exist or is unaccessible. Cannot delete it." );
                }
            }

			// With no subscriber, no lock is taken, so the open counters and share tokens are not
			// updated either.
			var tmp = RecorderStateChanged;
			if ( tmp != null )
			{
				RecorderEventArgs args = null;

				using ( await pipelineChangeAsyncLock.LockAsync ().ConfigureAwait ( false ) )
				{
					// Finds the recorder's module ID from the native handle; a key of Guid.Empty
					// means the handle is no longer known.
					var entry = xmslInstanceDataByModuleID.FirstOrDefault ( p => p.Value.Handle == e.ModuleHandle );

					if ( entry.Key != Guid.Empty )
					{
						var module = currentFunctionalPipeline.Modules.FirstOrDefault ( m => m.ModuleID == entry.Key ) as Recorder;

						// Let the pipeline targeter event argument consumer handle the situation
						// where the event arguments refer to a module which has not yet been discovered
						// in the currently serviced pipeline

						if ( module != default ( Recorder ) )
						{
							bool shouldFireEvent;

							if ( e.IsOpening )
							{
								// Acceptable to check for < 0 < MinValue but checking for == makes more sense unless xmsl sends a negative number
								var result = this.recorderNetworkShare.Mount ( module.Settings.RecordingPath ).Item2;
								// The mount token is kept by file path, so the share can be
								// unmounted when that same file closes.
								if ( result != int.MinValue )
                                {
                                    // Mount succeed we store the token to unmount when recording is done
                                    Log.Debug ( $"[Recorder] Added network token for path= {module.Settings.RecordingPath} with token = {result}" );
                                    this.recordedFilenameNetworkShareToken.Add ( e.FilePath, result );
                                }
                            }

							Tuple<int, Recorder> recorderAndCounter;

							// Counts open files per handle, so the event fires only on the first
							// open and on the close that brings the count to zero. Trace: open
							// (new entry 1, fire), open (2, no fire), close (1, no fire), close
							// (0, entry removed, fire).
							if ( recorderFileOpenCountByModuleHandle.TryGetValue ( e.ModuleHandle, out recorderAndCounter ) )
							{
								int count = ( e.IsOpening ? recorderAndCounter.Item1 + 1 : recorderAndCounter.Item1 - 1 );

								if ( count > 0 )
								{
									recorderFileOpenCountByModuleHandle[e.ModuleHandle] = new Tuple<int, Recorder> ( count, module );

									shouldFireEvent = false;
								}
								else // should never be less than zero, but check for that anyway
								{
									recorderFileOpenCountByModuleHandle.Remove ( e.ModuleHandle );

									shouldFireEvent = true;
								}
							}
							else
							{
								// A close with no counter entry still fires the event, but nothing
								// is added to the counter.
								if ( e.IsOpening )
								{
									recorderFileOpenCountByModuleHandle.Add ( e.ModuleHandle, new Tuple<int,Recorder> ( 1, module ) );
								}

								shouldFireEvent = true;
							}

							if ( shouldFireEvent )
							{
								args = new RecorderEventArgs ( module.ModuleID, e.IsOpening, module.Settings.IsRecordingScheduled, false );
							}
						}
					}
					else
					{
						// The handle no longer maps to a module, but a counter entry remains from
						// an earlier open. The entry is dropped and the event fires for that
						// recorder, preferring the module currently in the pipeline over the
						// stored one.
						Tuple<int, Recorder> recorderAndCounter;

						if ( recorderFileOpenCountByModuleHandle.TryGetValue ( e.ModuleHandle, out recorderAndCounter ) )
						{
							recorderFileOpenCountByModuleHandle.Remove ( e.ModuleHandle );

							// Since we don't know what our module ID is, see if we can latch on to the 'real' one in currentFunctionalPipeline
							// to support a hypothetical attach / detach / reattach scenario should the module be causing the problem
							// (hoping, of course, that recorders are in a state where being attached to a pipeline actually opens
							// files immediately vs. waiting for signal).

							var recorderModule = currentFunctionalPipeline.Modules.FirstOrDefault ( m => m.ModuleID == recorderAndCounter.Item2.ModuleID ) as Recorder;

							if ( recorderModule == default ( Recorder ) )
							{
								recorderModule = recorderAndCounter.Item2;
							}

							args = new RecorderEventArgs ( recorderModule.ModuleID, e.IsOpening, recorderModule.Settings.IsRecordingScheduled, false );
						}
					}

					// Share tokens are released on every close, even when no recorder module was
					// found.
					if ( !e.IsOpening )
					{
						int token = 0;

						// unmount the network share
						if ( this.recordedFilenameNetworkShareToken.TryGetValue ( e.FilePath, out token ) )
                        {
                            Log.Debug ( $"[Recorder] {e.FilePath} is closing. Unmount called with token = {token}" );
                            this.recorderNetworkShare.Unmount ( token );
                            this.recordedFilenameNetworkShareToken.Remove ( e.FilePath );
						}
					}

					// Unlike the stream-server handler, this event is raised while the
					// pipeline-change lock is still held.
					if ( args != null )
					{
						tmp.Invoke ( this, args );
					}
				}
			}
		}

		/// <summary>
		/// A null encoder gives no audio and an Unknown profile. Otherwise audio counts as present
		/// when the encoder's content types include the Audio flag, and only then is its AAC
		/// profile read.
		/// </summary>
		private void GetAudioEncodingInfo( Encoder encoder, out bool isAudioPresent, out AACProfile audioProfile)
		{
			isAudioPresent = false;
			audioProfile = AACProfile.Unknown;

			if ( encoder != default ( Encoder ) )
			{
				isAudioPresent = encoder.Settings.ContentTypesUsed.HasFlag( AVCombination.Audio );
				if ( isAudioPresent )
				{
					audioProfile = encoder.Settings.Audio.Profile;
				}
			}
		}

		private void StoppedOnEndOfStreamHandlerAsync ( object sender, XMSLModuleEventArgs e )
		{

		}
        #endregion

        /// <summary>
        /// Keeps the enabled upstream captures whose input port currently has a signal of the
        /// matching kind. For example, an enabled audio capture on port 2 is kept when port 2 is in
        /// the list of ports with audio. The output lists are cleared first, so they hold only this
        /// call's results.
        /// </summary>
        private void GetUpstreamActiveCaptures ( IModule module, List<IModule> activeAudioCaptures, List<VideoCapture> activeVideoCaptures )
		{
			activeAudioCaptures?.Clear ();
			activeVideoCaptures?.Clear ();

			List<IModule> enabledAudioCaptures = new List<IModule> ();
			List<VideoCapture> enabledVideoCaptures = new List<VideoCapture> ();

			GetUpstreamEnabledCaptures ( module, enabledAudioCaptures, enabledVideoCaptures );

			List<int> inputsWithAudioSignal = new List<int> ();
			List<int> inputsWithVideoSignal = new List<int> ();

			// Fills the two port-index lists from the current input signal state.
			GetInputsWithSignal ( inputsWithAudioSignal, inputsWithVideoSignal );

			foreach ( var audioCapture in enabledAudioCaptures )
			{
				// Audio captures are of three types held as IModule, so their port is read through
				// the pipeline helper rather than a property.
				if ( inputsWithAudioSignal.Contains ( Pipeline.GetCapturePortIndex ( audioCapture ) ) )
				{
					activeAudioCaptures.Add ( audioCapture );
				}
			}

			foreach ( var videoCapture in enabledVideoCaptures )
			{
				if ( inputsWithVideoSignal.Contains ( videoCapture.PortIndex ) )
				{
					activeVideoCaptures.Add ( videoCapture );
				}
			}
		}

		/// <summary>
		/// Collects the upstream root captures whose UserAction is Start, limited to the media the
		/// module consumes. An analog audio output consumes audio only. Any other module takes its
		/// content types from itself, if it is an Encoder, or from the nearest upstream Encoder;
		/// with neither, both audio and video are assumed.
		/// </summary>
		private void GetUpstreamEnabledCaptures ( IModule module, List<IModule> enabledAudioCaptures, List<VideoCapture> enabledVideoCaptures )
		{
			enabledAudioCaptures?.Clear ();
			enabledVideoCaptures?.Clear ();

			AVCombination expectedMediaType = AVCombination.AudioAndVideo;

			if ( module is AnalogAudioOutput )
			{
				expectedMediaType = AVCombination.Audio;
			}
			else
			{
				Encoder encoder = module as Encoder ?? GetUpstreamModuleOfType ( module, typeof ( Encoder ) ) as Encoder;

				expectedMediaType = encoder?.Settings.ContentTypesUsed ?? AVCombination.AudioAndVideo;
			}

			List<IModule> rootModulesInSignalPath = new List<IModule> ();

			GetUpstreamRootModules ( module, rootModulesInSignalPath );

			foreach ( IModule rootModule in rootModulesInSignalPath )
			{
				AudioCapture audioCapture = rootModule as AudioCapture;

				AnalogAudioCapture analogAudioCapture = rootModule as AnalogAudioCapture;

				MicrophoneCapture microphoneCapture = rootModule as MicrophoneCapture;

				VideoCapture videoCapture = rootModule as VideoCapture;

				// The else-if chain adds each root to the audio list at most once; a capture set
				// to Talkback or stopped is not counted as enabled.
				if ( expectedMediaType.HasFlag ( AVCombination.Audio ) )
				{
					if ( audioCapture != default(AudioCapture) && audioCapture.Settings.UserAction == UserAction.Start )
					{
						enabledAudioCaptures.Add ( audioCapture );
					}
					else if ( analogAudioCapture != default ( AnalogAudioCapture ) && analogAudioCapture.Settings.UserAction == UserAction.Start )
					{
						enabledAudioCaptures.Add ( analogAudioCapture );
					}
					else if ( microphoneCapture != default ( MicrophoneCapture ) && microphoneCapture.Settings.UserAction == UserAction.Start )
					{
						enabledAudioCaptures.Add ( microphoneCapture );
					}
				}

				// A video capture is enabled only when the expected media includes video and its
				// UserAction is Start.
				if ( expectedMediaType.HasFlag ( AVCombination.Video ) && videoCapture != default(VideoCapture) && videoCapture.Settings.UserAction == UserAction.Start )
				{
					enabledVideoCaptures.Add ( videoCapture );
				}
			}
		}

	}
}
