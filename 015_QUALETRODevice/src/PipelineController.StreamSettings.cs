/*
 * Turns a streaming pipeline into settings for the device's native network server. From a streamer
 * module it walks upstream through the encoder, AV processor and captures to settle frame size,
 * pixel format and frame rate. It then picks the protocol-specific native conversion and decides
 * from live input-signal data whether audio and video are enabled. ConvertStreamerParameters
 * drives that path and writes the audio and video flags straight into the native struct.
 * AddStreamInformation reuses the upstream lookup to raise NetServerStateChanged, and a further
 * method links a tiny drawing source into an AV processor's compositor as a fail-safe input.
 */
using Nito.AsyncEx;
using System.Collections.Generic;
using System.Linq;
using QUALETRO.Types;
using Utilities.Device;
using System;
using System.Text;

namespace QUALETRO.Device
{
	internal partial class PipelineController
	{
		/// <summary>
		/// Works in three stages, each run only if the one before succeeded: find the upstream
		/// Encoder and the stream format, convert the protocol settings to the native struct, then
		/// set the struct's audio and video enable flags. A failure at any stage is returned, and
		/// netServerParameters is left with whatever the earlier stages wrote.
		/// </summary>
		private QUALETRO.Types.Result
		ConvertStreamerParameters(QUALETRO.Types.IInModule streamerModule, 
				ref NativeMethods.Xmsl_NetServerParam netServerParameters)
		{
			// A non-streamer module is rejected before its In is read, so the Encoder cast below
			// only ever runs on streamers.
			if (!QUALETRO.Types.Pipeline.IsAStreamerModule(streamerModule))
			{
				var message = string.Format("streamerModule parameter must be derived from the Streamer<T> class instead of {0}",
						streamerModule.GetType().Name);
				Log.Error(message);
				return new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(ConvertStreamerParameters), message);
			}
			// The Encoder is needed here and again at the end, where its ContentTypesUsed picks
			// the audio and video combination.
			var streamerAVEncoder = streamerModule.In as QUALETRO.Types.Encoder;
			if (streamerAVEncoder == null)
			{
				var message = "streamerModule's upstream Encoder is missing! Unable to obtain the A/V setting for the NetServer";
				Log.Error(message);
				return new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(ConvertStreamerParameters), message);
			}

			QUALETRO.Types.PixelFormat pixelFormat;
			QUALETRO.Types.Size frameSize;
			QUALETRO.Types.FrameRate frameRate;

			// Retrieve basic streaming settings that are potentially upstream of streamer (size, pixel depth and frame rate)
			QUALETRO.Types.Result result = GetStreamSettingsFromEncoderAndUp(streamerModule, out pixelFormat, out frameSize, out frameRate);

			if (result.IsSuccess)
			{
				// Replaces the result of the upstream lookup with a plain success, so any warning
				// message from that lookup is not passed on to the caller.
				result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.Success, nameof(ConvertStreamerParameters));
				// Pattern matching on the closed generic type picks the converter. A Streamer
				// specialised on any other settings type falls through to default and fails.
				switch (streamerModule)
				{
					case QUALETRO.Types.Streamer<QUALETRO.Types.MPEG2TSSettings> mpeg2tsStreamer:
						netServerParameters = NativeConverters.ToNative(mpeg2tsStreamer.Settings,
								frameSize, pixelFormat, unitIPAddress.GetNetworkInterfaceId());
						// MPEG2TS, SRT, RTMP and RTP overwrite the RTSP port with this fixed value
						// after conversion. RTSP, talkback and HLS keep whatever ToNative put
						// there.
						netServerParameters.m_uiRtspPort = 3049;
						break;
					case QUALETRO.Types.Streamer<QUALETRO.Types.SRTSettings> srtStreamer:

						netServerParameters = NativeConverters.ToNative(srtStreamer.Settings,
										frameSize, pixelFormat, unitIPAddress.GetNetworkInterfaceId());
						netServerParameters.m_uiRtspPort = 3049;

						// at least one of the remote/local address needs to be provided else SRT will fail
						var hostName = GetUnicastHostNameFromSrtSettings(srtStreamer);
						// The host-name dictionary is shared, so its entry for the SRT unicast
						// host is checked and removed only while holding ipInfoByHostNameLock. A
						// null or empty host name leaves the dictionary untouched.
						lock (ipInfoByHostNameLock)
						{
							if (!string.IsNullOrEmpty(hostName) && ipInfoByHostName.ContainsKey(hostName))
							{
								ipInfoByHostName.Remove(hostName);
							}
						}
						break;
					case QUALETRO.Types.Streamer<QUALETRO.Types.RTMPSettings> rtmpStreamer:
						// RTMP credentials are looked up by the push location, while RTSP
						// credentials below are looked up by the path suffix. The result is passed
						// to the converter even if it is null.
						QUALETRO.Types.Credentials rtmpCredentials =
										streamCredentials.RetrieveCredentials(rtmpStreamer.Settings.PushLocation);
						netServerParameters = NativeConverters.ToNative(rtmpStreamer.Settings,
										frameSize, pixelFormat,
										unitIPAddress.GetNetworkInterfaceId(),
										rtmpCredentials);
						netServerParameters.m_uiRtspPort = 3049;
						break;
					case QUALETRO.Types.Streamer<QUALETRO.Types.RTPSettings> rtpStreamer:
						netServerParameters = NativeConverters.ToNative(rtpStreamer.Settings,
										frameSize, pixelFormat, unitIPAddress.GetNetworkInterfaceId());
						netServerParameters.m_uiRtspPort = 3049;
						break;
					case QUALETRO.Types.Streamer<QUALETRO.Types.RTSPSettings> rtspStreamer:
						QUALETRO.Types.Credentials credentials = streamCredentials.RetrieveCredentials(rtspStreamer.Settings.PathSuffix);
						netServerParameters = NativeConverters.ToNative(rtspStreamer.Settings,
										frameSize, pixelFormat,
										unitIPAddress.GetNetworkInterfaceId(),
										credentials);
						break;
					case QUALETRO.Types.Streamer<QUALETRO.Types.TalkbackStreamSettings> talkbackStreamer:
						netServerParameters = NativeConverters.ToNative(talkbackStreamer.Settings,
										frameSize, pixelFormat, unitIPAddress.GetNetworkInterfaceId());
						break;
					case QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings> hlsStreamer:
						// Must run before ToNative so the ladder's frame size replaces the
						// upstream one. As a side effect it also changes the encoder's target
						// bitrate.
						UpdateEncoderFromHLSLadderSettings(streamerModule, ref frameSize);
						netServerParameters = NativeConverters.ToNative(hlsStreamer.Settings,
										frameSize, pixelFormat, unitIPAddress.GetNetworkInterfaceId());
						break;
					default:
						{
							string message = string.Format("streamer module specialized on unknown streamer setting type: {0}",
									streamerModule.GetType().GetGenericArguments()[0].ToString());
							Log.Error(message);
							result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(ConvertStreamerParameters), message);
						}
						break;
				}
			}

			if (result.IsSuccess)
			{
				// The flags are passed by ref, so UpdateModuleAudioVideoUsage writes them directly
				// into the native struct. A failure there is what this method returns.
				result = UpdateModuleAudioVideoUsage(streamerModule, streamerAVEncoder.Settings.ContentTypesUsed,
						ref netServerParameters.m_bEnableAudio, ref netServerParameters.m_bEnableVideo);
			}
			return result;
		}

		/// <summary>
		/// Sets the audio and video enable flags from the encoder's content combination. Audio is
		/// turned on only if isAudioEnabledOnDevice is also true. For an unknown combination it
		/// returns OperationFailed and leaves both ref flags unchanged.
		/// </summary>
		private QUALETRO.Types.Result
		UpdateModuleAudioVideoUsage(QUALETRO.Types.IModule module, QUALETRO.Types.AVCombination audioVideoCombination,
				ref bool enableAudioSetting, ref bool enableVideoSetting)
		{
			switch (audioVideoCombination)
			{
				case QUALETRO.Types.AVCombination.AudioAndVideo:
					{
						// Determine whether audio needs to be enabled - requires both audio capture and video captures that feed into the 
						// encoder upsteam of the streamer
						List<IModule> upstreamRootModules = new List<IModule>();
						// Only the root modules feeding this module are searched, so captures
						// elsewhere in the pipeline do not affect the decision.
						GetUpstreamRootModules(module, upstreamRootModules);
						// see if there's an audio capture upstream
						var firstUpstreamAudioCapture = upstreamRootModules.
								FirstOrDefault(m => ((Pipeline.IsAnAudioCaptureModule(m))));
						// -1 marks that there is no upstream audio capture. Later it skips the
						// signal lookup, and both audio flags stay false.
						int audioCapturePort = firstUpstreamAudioCapture != null
									? Pipeline.GetCapturePortIndex(firstUpstreamAudioCapture) : -1;
						// gather the upstream's video captures
						List<int> upstreamVideoCapturesPorts = new List<int>(
								upstreamRootModules.Where(m => m is QUALETRO.Types.VideoCapture).Select(m => ((VideoCapture)m).PortIndex));

						// determine if there is an actual audio signal present on the upstream audio capture (if there is an audio capture, of course)
						// or on the current upstream audio capture port setting (when this module is started). In case of expect mismatch, be nice and try to work with it.
						var audioCapture = firstUpstreamAudioCapture as AudioCapture;
						bool isAudioCaptureUpstream = audioCapture != null;
						bool isAudioCaptureFormatCompatible = false, isAudioSignalPresent = false, isVideoSignalPresent = false;
						// True when the first upstream audio module, whether AudioCapture,
						// AnalogAudioCapture or MicrophoneCapture, has its UserAction set to
						// Start. A null capture or null settings makes that term false.
						bool isUserActionRequired = (firstUpstreamAudioCapture as AudioCapture)?.Settings?.UserAction == UserAction.Start
							|| (firstUpstreamAudioCapture as AnalogAudioCapture)?.Settings?.UserAction == UserAction.Start
							|| (firstUpstreamAudioCapture as MicrophoneCapture)?.Settings?.UserAction == UserAction.Start;

						// The per-port signal dictionary is read under the async lock's
						// synchronous Lock, and the using block releases it before the fail-safe
						// checks below.
						using (inputSignalInfoAsyncLock.Lock())
						{
							if (audioCapturePort != -1)
							{
								InputSignalInfo inputInfo;

								inputSignalInfoByPortIndex.TryGetValue(audioCapturePort, out inputInfo);
								// First estimate, which needs the user action, a signal entry and
								// IsAudioPresent all at once. For an AudioCapture with an entry,
								// the next block replaces it with a test on AudioParameters alone.
								isAudioSignalPresent = isUserActionRequired && inputInfo != null && inputInfo.IsAudioPresent;
								if (isAudioCaptureUpstream && inputInfo != null)
								{
									isAudioSignalPresent = inputInfo.AudioParameters != null;
									if (isAudioSignalPresent)
									{
										// Audio is treated as compatible only when parameters
										// exist and IsAudioSignalCompatible accepts them for that
										// capture's port.
										isAudioCaptureFormatCompatible = IsAudioSignalCompatible(audioCapture.PortIndex, inputInfo.AudioParameters);
									}
								}
								else
								{
									// Reached when the module is not an AudioCapture or has no
									// signal entry. Compatibility then simply follows the first
									// estimate.
									isAudioCaptureFormatCompatible = isAudioSignalPresent;
								}
							}
							foreach (int portIndex in upstreamVideoCapturesPorts)
							{
								InputSignalInfo inputInfo;

								// Video counts as present as soon as any one upstream video
								// capture port reports IsVideoPresent. A port with no entry counts
								// as absent.
								if (inputSignalInfoByPortIndex.TryGetValue(portIndex, out inputInfo) && inputInfo.IsVideoPresent)
								{
									isVideoSignalPresent = true;
									break;
								}
							}
						}

						// see if fail safe audio is enabled and act accordingly, when a signal is not present.
						if (!isAudioSignalPresent)
						{
							QUALETRO.Types.AudioCapture ac = firstUpstreamAudioCapture as QUALETRO.Types.AudioCapture;
							if (ac != null && ac.Settings.FailSafeAudioEnabled)
							{
								// With fail-safe audio on an AudioCapture, presence and
								// compatibility both follow the user-action flag. So fail-safe
								// audio is used only when the capture is set to Start.
								isAudioCaptureFormatCompatible = isAudioSignalPresent = isUserActionRequired;
							}
						}

						if (!isVideoSignalPresent)
						{
							// An AV processor anywhere upstream with InputFailSafe makes missing
							// video count as present, since the processor supplies its own input
							// then.
							QUALETRO.Types.AVProcessor processor = GetUpstreamModuleOfType(module, typeof(QUALETRO.Types.AVProcessor)) as QUALETRO.Types.AVProcessor;
							if (processor != null && processor.Settings.InputFailSafe)
							{
								isVideoSignalPresent = true;
							}
						}
						// Example: no audio capture and video present gives audio false and video
						// true. If neither audio nor video is found, both are still enabled (audio
						// subject to the device flag) so the stream is not started empty.
						if (isAudioCaptureFormatCompatible || isVideoSignalPresent)
						{
							enableAudioSetting = isAudioCaptureFormatCompatible && isAudioEnabledOnDevice;
							enableVideoSetting = isVideoSignalPresent;
						}
						else
						{
							// Panic over nothing, enable both audio and video.
							enableAudioSetting = isAudioEnabledOnDevice;
							enableVideoSetting = true;
						}
					}
					break;
				case QUALETRO.Types.AVCombination.Audio:
					// Audio-only combinations never enable video, and video-only ones never enable
					// audio, whatever the input signal state.
					enableAudioSetting = isAudioEnabledOnDevice;
					enableVideoSetting = false;
					break;
				case QUALETRO.Types.AVCombination.Video:
					enableAudioSetting = false;
					enableVideoSetting = true;
					break;
				default:
					string message = String.Format("Encoder upstream of {0} {1} has its ContentTypeUsed set to an unsupported value: {2}",
							module.GetType().Name, module.ModuleID, audioVideoCombination);
					Log.Error(message);
					return new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(UpdateModuleAudioVideoUsage), message);
			}
			// Logs the final flags only on success, since the unsupported case returns before
			// reaching here.
			Log.Debug(string.Format("audioVideoCombination {0}, enableAudioSetting = {1}, enableVideoSetting = {2}",
					audioVideoCombination, enableAudioSetting, enableVideoSetting));
			return new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.Success, nameof(UpdateModuleAudioVideoUsage));
		}

		// this method will use the supplied module to identify the upstream Encoder, and if unable to do so, a default set of values 
		// will be cited and return with a fail result. This value retrieved from the device will be used by the upstream Encoder instance 
		// unless it's explicitly specified in its settings
		private QUALETRO.Types.Result
		GetStreamSettingsFromEncoderAndUp(QUALETRO.Types.IInModule module, out QUALETRO.Types.PixelFormat pixelFormat, 
				out QUALETRO.Types.Size frameSize, out QUALETRO.Types.FrameRate frameRate)
		{
			// Starts from 1920x1080, YUV420_8bits and 60/1 and sets a has-flag per value once a
			// real value replaces the default. The returned result is the last warning or error
			// recorded, so a later message replaces an earlier one.
			QUALETRO.Types.Result result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.Success, nameof(GetStreamSettingsFromEncoderAndUp));
			pixelFormat = QUALETRO.Types.PixelFormat.YUV420_8bits;
			frameSize = new QUALETRO.Types.Size() { Width = 1920, Height = 1080 };
			frameRate = new QUALETRO.Types.FrameRate() { Numerator = 60, Denominator = 1 };
			bool hasFrameSize = false, hasPixelFormat = false, hasFrameRate = false;

			QUALETRO.Types.Encoder encoder = module.In as QUALETRO.Types.Encoder;
			if (encoder != null)
			{
				// The encoder can set frame size and pixel format explicitly, but never frame
				// rate. So the upstream search below always runs when an encoder is found.
				if (encoder.Settings.Video.UseFrameSize && encoder.Settings.Video.FrameSize != null)
				{
					// Ouahou, got one!
					frameSize = encoder.Settings.Video.FrameSize;
					hasFrameSize = true;
				}

				if (encoder.Settings.Video.UsePixelFormat)
				{
					pixelFormat = encoder.Settings.Video.PixelFormat;
					hasPixelFormat = true;
				}

				// hasFrameRate is still false at this point, so this condition is true every time
				// an encoder is present.
				if (!hasFrameSize || !hasPixelFormat || !hasFrameRate)
				{
					// missing at least one value! Check the upstream AVProcessor 
					QUALETRO.Types.AVProcessor processor = encoder.In as QUALETRO.Types.AVProcessor;
					if (processor != null)
					{
						// Counts the processor's VideoProcessorSource inputs, and an enabled input
						// fail-safe counts as one more source. Example: one source plus fail-safe
						// gives 2, so the processor's own format is used.
						int nbSources = processor.Ins.Where(m => m is QUALETRO.Types.VideoProcessorSource).Count();
						if (processor.Settings.InputFailSafe)
						{
							nbSources += 1;
						}
						if (nbSources > 1)
						{
							// simple, less than more signal sources so the signal format should be what the AVProcessor defines
							if (!hasFrameSize)
							{
								frameSize = processor.Settings.FrameSize;
								hasFrameSize = true;
							}
							if (!hasPixelFormat)
							{
								pixelFormat = processor.Settings.PixelFormat;
								hasPixelFormat = true;
							}
							// With several sources the processor's frame rate always wins, because
							// the encoder never provides one.
							frameRate = processor.Settings.FrameRate;
							hasFrameRate = true;
						}
						else if (nbSources == 1)
						{
							// See if it's connected to a VideoCapture by looking at the upstream VideoProcessorSource
							QUALETRO.Types.VideoProcessorSource vps = processor.Ins.Where(m => m is QUALETRO.Types.VideoProcessorSource).FirstOrDefault() as QUALETRO.Types.VideoProcessorSource;
							if (vps != null && vps.In != null)
							{
								QUALETRO.Types.VideoCapture videoCapture = vps.In as QUALETRO.Types.VideoCapture;
								if (videoCapture != null)
								{
									if (!hasPixelFormat)
									{
										// fetch the input pixel format
										pixelFormat = videoCapture.Settings.PixelFormat;
										hasPixelFormat = true;
									}
									QUALETRO.Types.VideoParameters parameters = null;
									if (!hasFrameSize)
									{
										// .Result blocks this thread until the asynchronous query
										// for the port's signal parameters finishes. A null answer
										// means no signal, and the default size stays.
										parameters = lowLevelFrontEnd.GetVideoInputSignalParametersAsync(videoCapture.PortIndex).Result;
										if (parameters != null)
										{
											frameSize = parameters.Mode.FrameSize;
											hasFrameSize = true;
										}
										else
										{
											string message = String.Format("No signal at input of port {0} - Unable to determine the frame size for the streamer. Using 1920x1080.", 
													videoCapture.PortIndex);
											Log.Warn(message);
											// SuccessNoInput marks that defaults were used because
											// the input had no signal, as opposed to
											// OperationFailed for a wiring problem.
											result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.SuccessNoInput, nameof(GetStreamSettingsFromEncoderAndUp), message);
										}
									}
									if (!hasFrameRate)
									{
										// Reuses the parameters fetched for the frame size when
										// the encoder did not set it. Otherwise, or if that query
										// returned null, the port is queried again.
										if (parameters == null)
										{
											// if we haven't already obtained the parameters, fetch them
											parameters = lowLevelFrontEnd.GetVideoInputSignalParametersAsync(videoCapture.PortIndex).Result;
										}
										if (parameters != null)
										{
											// Example: encoder fixes 1280x720, one source fed by a
											// capture whose signal reports 50/1 gives 1280x720 at
											// 50/1, with the capture's pixel format unless the
											// encoder set one.
											frameRate = parameters.Mode.FrameRate;
											hasFrameRate = true;
										}
										else
										{
											string message = String.Format("No signal at input of port {0} - Unable to determine the frame rate for the streamer. Using 60 Hz.", 
													videoCapture.PortIndex);
											Log.Warn(message);
											result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.SuccessNoInput, nameof(GetStreamSettingsFromEncoderAndUp), message);
										}
									}
								}
								else
								{
									// can't do the same thing, let's use defaults
									string message = String.Format("VideoProcessorSource #{0} input is a {1} - expected a VideoCapture module! Unable to determine the pixel format and frame size for the streamer. Using 1920x1080, YUV420_8bits, 60 Hz.",
											processor.ModuleID, vps.In.GetType().Name);
									Log.Error(message);
									// A source fed by a module other than VideoCapture cannot be
									// queried for a signal, so all three defaults stand and the
									// result is OperationFailed.
									result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(GetStreamSettingsFromEncoderAndUp), message);
								}
							}
							else
							{
								// can't do the same thing, let's use defaults
								string message = String.Format("VideoProcessorSource #{0} has no Capture connected to it! Unable to determine the pixel format and frame size for the streamer. Using 1920x1080, YUV420_8bits, 60 Hz.",
										processor.ModuleID);
								Log.Error(message);
								result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(GetStreamSettingsFromEncoderAndUp), message);
							}
						}
						// An audio-only encoder (the talkback one) takes no video from the processor,
						// so the defaults stand for its net server's unused video.
						else if (encoder.Settings.ContentTypesUsed != QUALETRO.Types.AVCombination.Audio)
						{
							// can't do the same thing, let's use defaults
							string message = String.Format("AVProcessor #{0} has no VideoProcessorSource! Unable to determine the pixel format and frame size for the streamer. Using 1920x1080, YUV420_8bits, 60 Hz.",
									processor.ModuleID);
							Log.Error(message);
							result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(GetStreamSettingsFromEncoderAndUp), message);
						}
					}
				}
				else
				{
					// can't do the same thing, let's use defaults
					string message = String.Format("Encoder #{0} not connected to an AVProcessor! Unable to determine the pixel format and frame size for the streamer. Using 1920x1080, YUV420_8bits, 60 Hz.",
							encoder.ModuleID);
					Log.Error(message);
					result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(GetStreamSettingsFromEncoderAndUp), message);
				}
			}
			else
			{
				// can't do the same thing, let's use defaults
				string message = String.Format("Streamer #{0} not connected to an Encoder! Unable to determine the pixel format and frame size for the streamer. Using 1920x1080, YUV420_8bits, 60 Hz.", 
						module.ModuleID);
				Log.Error(message);
				result = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationFailed, nameof(GetStreamSettingsFromEncoderAndUp), message);
			}

			// The out values are always assigned, so callers that ignore the result still get
			// either real values or the defaults.
			return result;
		}

		/// Special function to handle a feature (temporary?) in the device: the MAXIMUM encoding/decoding format for the device. 
		/// Internally, it is implemented as the MAXIMUM pixel clock at which the encoder/decoder is set to operate at. 
		/// This device specific format is not exposed or visible in Fusion Control, in favor of a more somewhat dynamic setting based on 
		/// the upstream bits/pixel.
		/// In this context, because of the HLS ladder being one step further removed from the upstream encoder, the algorithm is a little
		/// heavier (because the streamer has no direct access to the encoder).
		private void UpdateEncoderFromHLSLadderSettings(QUALETRO.Types.IInModule module, ref QUALETRO.Types.Size frameSize)
		{
			// Every HLS streamer on this encoder's outputs is processed in order, not only the one
			// passed in. frameSize ends up from the last streamer that sets it, and each step
			// changes the shared encoder's target bitrate.
			QUALETRO.Types.Encoder encoder = module.In as QUALETRO.Types.Encoder;
			if (encoder != null)
			{
				// The Where filter below guarantees each item is a Streamer<HLSSettings>, so the
				// foreach cast succeeds.
				if (encoder.Outs.Any(item => item is QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings>))
				{
					foreach (QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings> streamer in encoder.Outs.Where(m => m is QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings>))
					{
						if (streamer.Settings.UseAutoLadderConfiguration)
						{
							// Determine which ladder this streamer streams...
							if (streamer.Settings.LadderLevelSettings.LadderIndex > 0)
							{
								// A fresh Size copy is passed, so GetLadderLevel cannot change
								// frameSize directly. The level is worked out from index, count,
								// source size and the current bitrate.
								QUALETRO.Types.HLSLadderLevelSettings targetLevelSettings = QUALETRO.Types.HLSLadderLevelsHelper.GetLadderLevel(streamer.Settings.LadderLevelSettings.LadderIndex,
										streamer.Settings.LadderLevelSettings.LadderCount,
										new QUALETRO.Types.Size { Width = frameSize.Width, Height = frameSize.Height },
										encoder.Settings.Video.TargetBitrate, false);
								// A level with a zero or negative dimension is ignored, which
								// keeps the previous frame size and bitrate.
								if (targetLevelSettings.LadderVideoSize.Height > 0 && targetLevelSettings.LadderVideoSize.Width > 0)
								{
									frameSize = targetLevelSettings.LadderVideoSize;
									encoder.Settings.Video.TargetBitrate = targetLevelSettings.VideoBitRate;
								}
							}
						}
						else
						{
							frameSize = streamer.Settings.LadderLevelSettings.LadderVideoSize;
							// A manual level can only lower the bitrate. Example: encoder 8000 and
							// ladder 4000 gives 4000, and a later call with ladder 6000 keeps 4000
							// because the encoder value has already been changed.
							encoder.Settings.Video.TargetBitrate = Math.Min(streamer.Settings.LadderLevelSettings.VideoBitRate,
									encoder.Settings.Video.TargetBitrate);
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects format, audio, URL and credential details for a streamer and raises
		/// NetServerStateChanged. Modules that are not streamers are ignored.
		/// </summary>
		private void AddStreamInformation(QUALETRO.Types.IModule module)
		{
			if (!QUALETRO.Types.Pipeline.IsAStreamerModule(module))
			{
				return;
			}

			string streamDescription = string.Empty;

			QUALETRO.Types.StreamingProtocolSettingsBase streamBaseSettings;
			// A null base-settings object leaves the description empty rather than failing.
			streamBaseSettings = QUALETRO.Types.StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
			if (streamBaseSettings != null)
			{
				streamDescription = streamBaseSettings.FriendlyName;
			}

			QUALETRO.Types.PixelFormat pixelFormat;
			QUALETRO.Types.Size frameSize;
			QUALETRO.Types.FrameRate frameRate;
			bool encodeAudio = false;
			//Set to UNKNOWN to represent No value
			QUALETRO.Types.AACProfile aacProfile = QUALETRO.Types.AACProfile.Unknown;
			QUALETRO.Types.StreamingProtocol protocol = QUALETRO.Types.StreamingProtocol.RTSP;
			// The lookup result is ignored, so after an upstream failure the event reports the
			// default format values.
			GetStreamSettingsFromEncoderAndUp(module as QUALETRO.Types.IInModule, out pixelFormat, out frameSize, out frameRate);
			GetAudioEncodingInfo((module as QUALETRO.Types.IInModule).In as QUALETRO.Types.Encoder, out encodeAudio, out aacProfile);

			string url = string.Empty;
			bool usesCredentials = false;
			string localIPAddress;
			// The returned flag is inverted when passed to the event args. localIPAddress is the
			// base for the URL of every protocol that builds one.
			bool hostnameIsIPAddress = TryResolveStreamSourceAddress(module, out localIPAddress);
			if (module is QUALETRO.Types.Streamer<QUALETRO.Types.RTSPSettings>)
			{
				QUALETRO.Types.Streamer<QUALETRO.Types.RTSPSettings> rtspStreamer = module as QUALETRO.Types.Streamer<QUALETRO.Types.RTSPSettings>;
				protocol = QUALETRO.Types.StreamingProtocol.RTSP;
				// For RTSP and HLS the address may be swapped for a host name by ref before the
				// URL is built, while RTMP uses the address as resolved.
				TryResolveStreamSourceHostname(module, ref localIPAddress);
				url = rtspStreamer.Settings.GetStreamURL(localIPAddress);
				// Credentials are reported as used when the store holds an entry for the stream's
				// key. The key is the path suffix for RTSP and the push location for RTMP.
				usesCredentials = streamCredentials.RetrieveCredentials(rtspStreamer.Settings.PathSuffix) != null;
			}
			else if (module is QUALETRO.Types.Streamer<QUALETRO.Types.RTPSettings>)
			{
				// RTP, MPEG2TS and SRT report no URL and no credentials. A streamer type not
				// listed here keeps the RTSP protocol set at the start.
				protocol = QUALETRO.Types.StreamingProtocol.RTP;
			}
			else if (module is QUALETRO.Types.Streamer<QUALETRO.Types.RTMPSettings>)
			{
				QUALETRO.Types.Streamer<QUALETRO.Types.RTMPSettings> rtmpStreamer = module as QUALETRO.Types.Streamer<QUALETRO.Types.RTMPSettings>;
				protocol = QUALETRO.Types.StreamingProtocol.RTMP;
				url = rtmpStreamer.Settings.GetStreamURL(localIPAddress);
				usesCredentials = streamCredentials.RetrieveCredentials(rtmpStreamer.Settings.PushLocation) != null;
			}
			else if (module is QUALETRO.Types.Streamer<QUALETRO.Types.MPEG2TSSettings>)
			{
				protocol = QUALETRO.Types.StreamingProtocol.MPEG2TS;
			}
			else if (module is QUALETRO.Types.Streamer<QUALETRO.Types.SRTSettings>)
			{
				protocol = QUALETRO.Types.StreamingProtocol.SRT;
			}
			else if (module is QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings>)
			{
				QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings> hlsStreamer = module as QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings>;
				protocol = QUALETRO.Types.StreamingProtocol.HLS;
				TryResolveStreamSourceHostname(module, ref localIPAddress);
				url = hlsStreamer.Settings.GetStreamURL(localIPAddress);
			}

			// The null-conditional invoke means that with no subscribers the details are built and
			// then simply discarded.
			NetServerStateChanged?.Invoke(this, new StreamerEventArgs(module.ModuleID, false,
					url, protocol, string.Empty, streamDescription, frameSize,
					frameRate, pixelFormat, encodeAudio, aacProfile, usesCredentials, !hostnameIsIPAddress));
		}

		/// <summary>
		/// Creates a 1x1 drawing source at the processor's frame rate and links it into the
		/// processor's compositor as a master input. The source starts only if enabled video
		/// captures are upstream. Success is returned whenever creation succeeds, even if
		/// connecting or starting fails. In that case the message carries the last logged text.
		/// </summary>
		private QUALETRO.Types.Result
		CreateAndLinkThisProcessorFailSafeModule(QUALETRO.Types.AVProcessor processor)
		{

			// Blank black, always workes when we have an HDMI encoder upstream together with a composer being used
			// and output streamer
			ulong xmslHandle;
			NativeMethods.Xmsl_DrawingParam drawing = new NativeMethods.Xmsl_DrawingParam();
			drawing.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Src_Drawing;
			// The drawing runs at the processor's frame rate so the compositor's input timing
			// matches. The 1x1 size keeps the fill minimal.
			drawing.m_oFrameRate = NativeConverters.ToNative(processor.Settings.FrameRate);
			drawing.m_oFrameSize.m_uiWidth = 1;
			drawing.m_oFrameSize.m_uiHeight = 1;
			QUALETRO.Types.LowLevelReturnCode xmslResult = NativeMethods.Xmsl_CreateModule(
					lowLevelFrontEnd.SessionHandle, ref drawing, out xmslHandle);
			if (xmslResult == QUALETRO.Types.LowLevelReturnCode.Ok)
			{
				string message = String.Format("Xmsl_CreateModule() succeeded in creating XMSL drawing module {0} for compositor keep alive using parameters [{1}]", xmslHandle, drawing);
				Log.Info(message);
				// The handle is stored under the processor ID before linking, replacing any
				// earlier entry, so it is recorded even when the connection below fails.
				xmslFailSafeByAVProcessorID[processor.ModuleID] = new XmslModuleData() { Handle = xmslHandle };

				// The compositor supports two methods of connection in this specific case:
				// 1) Connect against Output Source
				NativeMethods.Xmsl_ModLinkVideoParam linkParams = new NativeMethods.Xmsl_ModLinkVideoParam();
				linkParams.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;
				linkParams.m_uiZOrder = 0;
				linkParams.m_uiTransparency = 0;
				// The active-params mask marks which link fields apply. Z-order and transparency
				// are both 0, and the master flag keeps the link from being removed from the
				// compositor's inputs.
				linkParams.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bTransparency
					| NativeMethods.ModLinkVideoActiveParams.m_bZOrder
					// mark it as a master link, not subject to being removed from compositor's input
					| NativeMethods.ModLinkVideoActiveParams.m_bMaster;

				XmslModuleData xmslCompositorData;
				// The compositor handle comes from the per-module instance map. Without an entry
				// the drawing module exists but stays unconnected, which is logged only at Info
				// level.
				if (xmslInstanceDataByModuleID.TryGetValue(processor.ModuleID, out xmslCompositorData))
				{
					xmslResult = NativeMethods.Xmsl_ConnectModule(xmslHandle,
							xmslCompositorData.Handle, 63, ref linkParams, IntPtr.Zero);
					if (xmslResult == QUALETRO.Types.LowLevelReturnCode.Ok)
					{
						message = String.Format("Xmsl_ConnectModule() succeeded in connecting fail safe drawing {0} and compositor {1} #{2} with using link parameters {3}",
								xmslHandle, xmslCompositorData.Handle, processor.ModuleID, linkParams);
						Log.Info(message);

						// see if the associate compositor will remain a source in the pipeline and start it if so
						List<IModule> upstreamRootModules = new List<IModule>();
						List<QUALETRO.Types.VideoCapture> upstreamCaptures = new List<QUALETRO.Types.VideoCapture>();
						GetUpstreamEnabledCaptures(processor, upstreamRootModules, upstreamCaptures);
						// Starting depends only on whether GetUpstreamEnabledCaptures found at
						// least one enabled video capture feeding the processor.
						if (upstreamCaptures.Count() > 0)
						{
							xmslResult = NativeMethods.Xmsl_StartSource(xmslHandle);
							if (xmslResult == QUALETRO.Types.LowLevelReturnCode.Ok)
							{
								message = String.Format("Fail safe drawing module {0} for compositor {1} #{2} is started",
										xmslHandle, xmslCompositorData.Handle, processor.ModuleID);
								Log.Info(message);
							}
							else
							{
								message = String.Format("Fail safe drawing module {0} for compositor {1} #{2} failed Start command with return code {3}",
										xmslHandle, xmslCompositorData.Handle, processor.ModuleID, xmslResult);
								Log.Error(message);
							}
						}
						else
						{
							message = String.Format("Fail safe drawing module {0} for compositor {1} #{2} is not set to start.",
									xmslHandle, xmslCompositorData.Handle, processor.ModuleID);
							Log.Info(message);
						}
					}
					else
					{
						message = String.Format("Xmsl_ConnectModule failed to connect fail safe drawing {0} and compositor {1} #{2} with return code {3}. Link parameters: {4}",
								xmslHandle, xmslCompositorData.Handle, processor.ModuleID, xmslResult, linkParams.ToString());
						Log.Error(message);
					}
				}
				else
				{
					message = String.Format("AVProcessor #{0} has no corresponding XMSL module known! Unable to connect it!",
							processor.ModuleID);
					Log.Info(message);
				}

				return new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.Success, nameof(CreateAndLinkThisProcessorFailSafeModule), message);
			}

			string errorMessage = String.Format("Xmsl_CreateModule() failed to create XMSL drawing module with return code {0} using parameters [{1}]",
					xmslResult, drawing);
			Log.Error(errorMessage);
			// Only a creation failure returns an error, carrying the native return code in a
			// LowLevelResult.
			return new QUALETRO.Types.LowLevelResult(xmslResult, nameof(CreateAndLinkThisProcessorFailSafeModule), errorMessage);
		}
	}
}
