namespace QUALETRO.Device
{
	#region Using Directives

	using log4net;

	using Nito.AsyncEx;


	using QUALETRO.Types;

	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Threading;

	using Utilities.Device;

	using Process = System.Diagnostics.Process;

	#endregion

	internal partial class PipelineController
	{

		#region Private Methods


		//create the tables to do the local preview draw
		private AggregateResult PerformLocalPreviewPostApplyProcessing(EncoderLocalPreview localPreview, Pipeline pipeline)
		{
			// Every step's Result is collected here, and the method's outcome depends on all of
			// them. Steps whose return value is dropped below do not affect the outcome.
			List<Result> results = new List<Result>();

			// A null setting returns ERROR_FAIL at once and tears nothing down, so any existing
			// preview modules stay as they are.
			if (localPreview == null)
			{
				return new AggregateResult(ResultValue.OperationFailed, "PerformLocalPreviewPostApplyProcessing", "Encoder local preview setting is null. Legacy caller - nothing to do");
			}

			// Preview off or no display attached: release the captures before destroying the
			// drawing modules, compositor and XWindow that they feed. Each teardown result is
			// still collected.
			if (!localPreview.IsEnabled || !this.isDisplayPortPlugged)
			{
				//If we have capture modules - but shouldn't - release them all
				foreach (var ea in this.xmslPreviewData.VideoCaptures)
				{
					results.Add(this.LocalPreview_ReleaseVideoCapture(ea));
				}

				results.Add(this.LocalPreview_ReleaseAudioCapture());

				//destroy the drawing modules and the compositor if they are there
				results.Add(this.LocalPreview_DestroyDrawingModules(default(NativeMethods.Xmsl_Size), localPreview, true));
				results.Add(this.LocalPreview_DestroyCompositor());
				results.Add(this.LocalPreview_DestroyXWindow());
				results.Add(this.LocalPreview_DestroyAudioPlayback());
			}
			else
			{
				//The framework sets UserAction to Toggle - but we want to actually know what action to do since actions run in order
				//If what the framework  passed in to apply has a different UserAction than the what we are actually setting to (meaning user ran ShowLocalPreview)
				//We need to update the encoder
				if ((this.localPreviewPassedToApply?.IsEnabled ?? false) && localPreview.UserAction != this.localPreviewPassedToApply.UserAction)
				{
					int m = (int)localPreview.PreviewMode + 1;

					//for reasons yet to be discovered with this hardware, we need to skip 2-wide-pips if we have only one input
					if (m == (int)EncoderLocalPreview.Mode.TwoInPictureInPicture && this.xmslPreviewData.VideoCaptures.Length <= 2)
					{
						// This substitution applies whenever the capture array holds two or fewer
						// entries. The % 6 is applied after it.
						m = (int)EncoderLocalPreview.Mode.SplitScreenWithAudioUnavailable;
					}

					localPreview.PreviewMode = (EncoderLocalPreview.Mode)(m % 6);
				}

				// The native query writes frameSize even when it fails, so on failure only width
				// and height are overwritten with the fallback.
				NativeMethods.Xmsl_Size frameSize;

				//get the overall drawing window size (should usually be 1920x1080p60 for UHD, but not guaranteed or honored by all hardware)
				var xmslRetCode = NativeMethods.Xmsl_GetXWindowScreenSize(0, 0, out frameSize);

				// On any failure the window falls back to 1920x1080, so later size comparisons see
				// that value.
				if (xmslRetCode != LowLevelReturnCode.Ok)
				{
					frameSize.m_uiWidth = 1920;
					frameSize.m_uiHeight = 1080;
				}

				//the frame size got bigger, so the XWindow needs changing, tear it down now
				if ((this.xmslPreviewData.XWindow.Handle != 0) && (this.xmslPreviewData.XWindow.Parameters.m_oWindowRect.m_oSize != frameSize))
				{
					// Any size difference, larger or smaller, triggers the teardown. Its result is
					// not collected, and the Handle check below then recreates the window.
					this.LocalPreview_DestroyXWindow();
				}


				//Create the XWindow
				if (this.xmslPreviewData.XWindow.Handle == 0)
				{
					// Runs only when no window exists, either on first use or after the teardown
					// above.
					results.Add(this.LocalPreview_CreateXWindow(ref frameSize));
				}

				//in case it (the XWindow) is already created, and we got a bigger framesize, so the compositor needs changing, tear it down now (drawing modules are destroyed first)
				if ((this.xmslPreviewData.Compositor.Handle != 0) && (this.xmslPreviewData.Compositor.Parameters.m_oFrameSize != frameSize))
				{
					// The compositor is rebuilt whenever its frame size differs from the window's.
					// Like the XWindow teardown, its result is not collected.
					this.LocalPreview_DestroyCompositor();
				}

				//Now create the compositor - with the appropriate framesize and inputing with an alpha plane
				if (this.xmslPreviewData.Compositor.Handle == 0)
				{
					results.Add(this.LocalPreview_CreateCompositor(ref frameSize));
				}

				//Destroy the drawings
				if (this.xmslPreviewData.BackgroundDrawing.Handle != 0)
				{
					// Drawings are destroyed on every apply and rebuilt below, so layout changes
					// always take effect. keepCaptures is false here, unlike in the disable path.
					this.LocalPreview_DestroyDrawingModules(frameSize, localPreview, destroyAll: false);
				}

				//create the drawings
				results.AddRange(this.LocalPreview_CreateDrawingModules(ref frameSize, localPreview).Results);

				//create commands to update the draws - this just updates the selections and destination rectangles
				this.LocalPreview_UpdateOverlay(pipeline, localPreview);

				//connect the drawings to the canvas
				if ((this.xmslPreviewData.BackgroundDrawing.Handle != 0) && (this.xmslPreviewData.Compositor.Handle != 0))
				{
					// Needs both the drawings and the compositor. If either creation failed, this
					// step is skipped and the failure shows in the results already collected.
					results.AddRange(this.LocalPreview_ConnectDrawingsToCompositor(localPreview).Results);
				}

				// connect the Canvas to the XWindow for display
				if (!this.xmslPreviewData.Compositor.IsConnectedToXWindow && (this.xmslPreviewData.Compositor.Handle != 0) && (this.xmslPreviewData.XWindow.Handle != 0))
				{
					// Checks the IsConnectedToXWindow flag, not just the handles. A compositor
					// already marked connected is never linked again here.
					results.Add(this.LocalPreview_ConnectCompositorToXWindow());
				}

				//If we are going to go into fullscreen single, then release all the captures that aren't next to the Xwindow
				//ClEAR THE VIDEO CAPTURE
				if (localPreview.PreviewMode == EncoderLocalPreview.Mode.Single
					|| ((this.localPreviewPassedToApply?.IsEnabled ?? false) && localPreview.PreviewMode != this.localPreviewPassedToApply.PreviewMode))
				{
					// Releases every capture on entering Single or on any mode change. The loop
					// below recreates each capture that has a draw location and a zero handle.
					foreach (var ea in this.xmslPreviewData.VideoCaptures)
					{
						results.Add(this.LocalPreview_ReleaseVideoCapture(ea));
					}
				}

				// Set up each video capture & connect to the Library
				foreach (KeyValuePair<int, InputDrawLocation> eb in this.drawLocationsByInputPortIndex)
				{
					//note - capture array index is same as video capture port index
					int videoPortIndex = eb.Key;
					// The port index is used directly as the array index, so a draw location for a
					// port beyond the array throws IndexOutOfRangeException.
					var videoCapture = this.xmslPreviewData.VideoCaptures[videoPortIndex];

					// Creation may fail with no signal. The Handle checks below then skip connect
					// and start for this port, and it is retried on the next apply.
					if (videoCapture.Handle == 0)
					{
						//no video signal can cause failure
						results.Add(this.LocalPreview_CreateVideoCaptureIfNeeded(videoCapture, pipeline.Modules.FirstOrDefault(m => m is VideoCapture && ((VideoCapture)m).PortIndex == videoPortIndex) as VideoCapture));
					}

					if ((videoCapture.Handle != 0)
						&& (videoCapture.IsConnectedToCompositor == false))
					{
						results.Add(this.LocalPreview_ConnectVideoCaptureToCompositor(videoCapture));
					}

					if ((videoCapture.Handle != 0)
						&& (videoCapture.IsStarted == false))
					{
						// Can be null when no pipeline module owns this handle.
						// LocalPreview_StartVideoCapture then starts the capture anyway.
						var pipelineVideoCapture = this.GetPipelineModuleFromXmslHandle(videoCapture.Handle, pipeline) as VideoCapture;

						results.Add(this.LocalPreview_StartVideoCapture(videoCapture, pipelineVideoCapture));
					}
				} // end video capture

				//now vet audio playback
				if (isAudioEnabledOnDevice)
				{
					// All audio work is skipped when the device has audio disabled, leaving any
					// existing audio modules untouched.
					if (localPreview.IncludeAudio)
					{
						if (this.xmslPreviewData.AudioCapture.Handle != 0)
						{
							if (this.localPreviewPassedToApply?.IncludeAudio ?? false)
							{
								//if the audio input port index changes, destroy it, we'll create it again below
								if (this.localPreviewPassedToApply.AudioInputPortIndex != localPreview.AudioInputPortIndex)
								{
									// Releasing here lets the Handle == 0 check below create a
									// capture on the new port. This release result is not
									// collected.
									this.LocalPreview_ReleaseAudioCapture();
								}
							}
						}

						//Create audio playback element
						if (this.xmslPreviewData.AudioPlayback.Handle == 0)
						{
							// Playback is created before the capture so the connect step has both
							// handles.
							results.Add(this.LocalPreview_CreateAudioPlayback());
						}

                        //Create audio capture element, using an existing one, but only from analog directly and microphone directly,
                        //HDMI had caused issues with creating the capture successfully, and forced silence, so disallow it
                        if (this.xmslPreviewData.AudioCapture.Handle == 0)
                        {
                            // When no pipeline module matches the port, null is passed and a new
                            // capture is created.
                            results.Add(this.LocalPreview_CreateAudioCaptureIfNeeded(localPreview, pipeline.Modules
                                                                   .FirstOrDefault(m => Pipeline.IsAnAudioCaptureModule(m) &&
                                                                                        Pipeline.GetCapturePortIndex(m) == localPreview.AudioInputPortIndex)));
                        }

                        //Connect audio capture element to playback element
						if ((this.xmslPreviewData.AudioCapture.Handle != 0)
							&& (this.xmslPreviewData.AudioCapture.IsConnectedToPlayback == false))
						{
							results.Add(this.LocalPreview_ConnectAudioCaptureToAudioPlayback());
						}

						//Start audio capture element
						if ((this.xmslPreviewData.AudioCapture.Handle != 0)
							&& (this.xmslPreviewData.AudioCapture.IsStarted == false))
						{
							// A null module is accepted, and LocalPreview_StartAudioCapture then
							// starts by default.
							var pipelineaudioSource = this.GetPipelineModuleFromXmslHandle(this.xmslPreviewData.AudioCapture.Handle, pipeline);

							results.Add(this.LocalPreview_StartAudioCapture(pipelineaudioSource));
						}
					}
					else
					{
						//if we get non-null input that's said not to include audio, destroy it all
						if (this.localPreviewPassedToApply?.IncludeAudio ?? false)
						{
							//destroy audio capture module next to the playback
							results.Add(this.LocalPreview_ReleaseAudioCapture());

							//destroy audio playback module
							results.Add(this.LocalPreview_DestroyAudioPlayback());
						}
					}
				}
			}

			// Full success collapses into a single SUCCESS. Otherwise every result, including the
			// successful ones, is returned. Reusing an existing capture reports ERROR_FAIL, so
			// reuse alone prevents SUCCESS.
			if (AggregateResult.AreAllSuccess(results))
			{
				return new AggregateResult(ResultValue.Success, "PerformLocalPreviewPostApplyProcessing");
			}
			else
			{
				return new AggregateResult(results);
			}
		} // end PerformLocalPreviewPostApplyProcessing

		//Start an audio capture
		private Result LocalPreview_StartAudioCapture(IModule audioCaptureModule)
		{
			if (!isAudioEnabledOnDevice)
			{
				return new Result(ResultValue.OperationFailed, "LocalPreview_StartAudioCapture", "Audio is disabled across device");
			}

			Result retVal;

			// Default Start means a null module still gets its capture started.
			UserAction userActionSource = UserAction.Start;

			if (audioCaptureModule != null)
			{
				var audioDevice = audioCaptureModule as AudioCapture;

				var analogAudioModuleCapture = audioCaptureModule as AnalogAudioCapture;
				
				var microphoneModuleCapture = audioCaptureModule as MicrophoneCapture;

				if (audioDevice != null)
				{
					userActionSource = audioDevice.Settings.UserAction;
				}
				else
				{
					// A module of none of the three types yields UserAction 0, and the capture
					// starts only if that equals Start.
					userActionSource = analogAudioModuleCapture?.Settings.UserAction ?? microphoneModuleCapture?.Settings.UserAction ?? 0;
				}
			}
			else
			{
				//this can happen if encoder optins have analog audio disabled for instance
				string msg = $"Audio Capture Module is null - not started for Local Preview";

				Log.Info(msg, "LocalPreview_StartAudioCapture");
			}

			if (userActionSource == UserAction.Start)
			{
				// The result is cast to LowLevelReturnCode, unlike the connect and create calls.
				LowLevelReturnCode llRetCode = NativeMethods.Xmsl_StartSource(this.xmslPreviewData.AudioCapture.Handle);

				string msg;

				if (llRetCode == LowLevelReturnCode.Ok)
				{
					// Set only on success, so a failed start is retried on the next apply.
					this.xmslPreviewData.AudioCapture.IsStarted = true;

					msg = $"Xmsl_StartSource of AudioCapture {this.xmslPreviewData.AudioCapture.Handle} on input port {this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex} succeeded";

					Log.Debug(msg, "LocalPreview_StartAudioCapture");
				}
				else
				{
					msg = $"Xmsl_StartSource of AudioCapture {this.xmslPreviewData.AudioCapture.Handle} on input port {this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex} failed with return code {llRetCode}";

					Log.Error(msg, "LocalPreview_StartAudioCapture");
				}

				retVal = new LowLevelResult(llRetCode, "LocalPreview_StartAudioCapture", msg);
			}
			else
			{
				string msg = $"User set audio capture {this.xmslPreviewData.AudioCapture.Handle} on input port {this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex} to Stop - not started for Local Preview";

				Log.Info(msg, "LocalPreview_StartAudioCapture");

				// A user-stopped capture is reported as ERROR_FAIL, so it counts as a failure in
				// the aggregate.
				retVal = new Result(ResultValue.OperationFailed, "LocalPreview_StartAudioCapture", msg);
			}

			return retVal;
		}//end LocalPreview_StartAudioCapture

		//connect audio capture to audio playback
		private Result LocalPreview_ConnectAudioCaptureToAudioPlayback()
		{
			if (!isAudioEnabledOnDevice)
			{
				return new Result(ResultValue.OperationFailed, "LocalPreview_ConnectAudioCaptureToAudioPlayback", "Audio is disabled across device");
			}

			var audioLinkParam = new NativeMethods.Xmsl_ModLinkAudioParam();
			audioLinkParam.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Audio;
			// Only the sync group id is marked active. Its value matches the one used for the
			// compositor-to-XWindow link.
			audioLinkParam.m_uiActiveParams = NativeMethods.ModLinkAudioActiveParams.m_bSyncGroupId;
			audioLinkParam.m_uiSyncGroupId = XmslPreviewData.SynchronizationID;

			LowLevelReturnCode llRetCode = NativeMethods.Xmsl_ConnectModule(this.xmslPreviewData.AudioCapture.Handle, this.xmslPreviewData.AudioPlayback.Handle, 0, ref audioLinkParam, IntPtr.Zero);

			string msg;

			if (llRetCode == LowLevelReturnCode.Ok)
			{
				// Set only on success, so the caller's flag check retries a failed connect on the
				// next apply.
				this.xmslPreviewData.AudioCapture.IsConnectedToPlayback = true;
				msg = $"Xmsl_ConnectModule of audio capture {this.xmslPreviewData.AudioCapture.Handle} on input port {this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex} to audio playback {this.xmslPreviewData.AudioPlayback.Handle} succeeded";
				Log.Debug(msg, "LocalPreview_ConnectAudioCaptureToAudioPlayback");
			}
			else
			{
				msg = $"Xmsl_ConnectModule of audio capture {this.xmslPreviewData.AudioCapture.Handle} on input port {this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex} to audio playback module {this.xmslPreviewData.AudioPlayback.Handle} failed with return code {llRetCode}";
				Log.Error(msg, "LocalPreview_ConnectAudioCaptureToAudioPlayback");
			}

			return new LowLevelResult(llRetCode, "LocalPreview_ConnectAudioCaptureToAudioPlayback", msg);
		} // end LocalPreview_ConnectAudioCaptureToAudioPlayback

		//create audio capture
		private Result LocalPreview_CreateAudioCaptureIfNeeded(EncoderLocalPreview localPreview, IModule audioCapturePipelineModule)
		{
			if (!isAudioEnabledOnDevice)
			{
				return new Result(ResultValue.OperationFailed, "LocalPreview_CreateAudioCaptureIfNeeded", "Audio is disabled across device");
			}

			var retVal = new Result(ResultValue.OperationInvalid, "LocalPreview_CreateAudioCaptureIfNeeded");

			bool captureAlreadyExists = false;

			// Get module handle that was created earlier with XMSL and saved it - if we can find it
			XmslModuleData currentXmslModuleData;

			// Reuses the handle saved when the pipeline module was created, taking the port index
			// from that module. The result is ERROR_FAIL, which is not a SUCCESS result.
			if (audioCapturePipelineModule != null && xmslInstanceDataByModuleID.TryGetValue(audioCapturePipelineModule.ModuleID, out currentXmslModuleData))
			{
				this.xmslPreviewData.AudioCapture.Handle = currentXmslModuleData.Handle;
				this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex = (uint)Pipeline.GetCapturePortIndex(audioCapturePipelineModule);
				captureAlreadyExists = true;
				retVal = new Result(ResultValue.OperationFailed, "LocalPreview_CreateAudioCaptureIfNeeded", $"Local preview uses existing audio capture on port {localPreview.AudioInputPortIndex}");
			}

			if (!captureAlreadyExists)
			{
				LowLevelReturnCode llRetCode = LowLevelReturnCode.FailBadParameter;

				// Create the module
				this.xmslPreviewData.AudioCapture.Parameters = new NativeMethods.Xmsl_AudioCaptureParam
				                                         {
                                                             m_uiPortIndex = (uint)localPreview.AudioInputPortIndex,
                                                             m_eFormat = this.lowLevelFrontEnd.PreferredAnalogInputCaptureFormat,
                                                             m_bEnableSilenceFailsafe = true,
				                                         };

				this.xmslPreviewData.AudioCapture.Parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Src_AudioCapture;

				//maybe has wrong format - but check microphone and analog signals first
				if ((this.lowLevelFrontEnd.MicrophoneInputPortIndex == localPreview.AudioInputPortIndex) || this.lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(localPreview.AudioInputPortIndex))
				{
					// Microphone and analog ports are created without a signal check.
					llRetCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref this.xmslPreviewData.AudioCapture.Parameters, out this.xmslPreviewData.AudioCapture.Handle);
				}
				else
				{
					//Check for a good signal here
					bool isSignalDetected = false;

					bool isSignalCompatible = false;

					// Only the signal lookup runs under the lock. The native create happens after
					// it is released.
					using (this.inputSignalInfoAsyncLock.Lock())
					{
						InputSignalInfo inputSignalInfoEntry = null;

						if (this.inputSignalInfoByPortIndex.TryGetValue(localPreview.AudioInputPortIndex, out inputSignalInfoEntry))
						{
							// A port with no entry, or with no audio parameters, counts as no
							// signal and gets SignalError without a native call.
							isSignalDetected = inputSignalInfoEntry.AudioParameters != null;

							if (isSignalDetected)
							{
								isSignalCompatible = IsAudioSignalCompatible(localPreview.AudioInputPortIndex, inputSignalInfoEntry.AudioParameters);
							}
						}
					} // end asyncLock

					if (isSignalDetected && isSignalCompatible)
					{
						llRetCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref this.xmslPreviewData.AudioCapture.Parameters, out this.xmslPreviewData.AudioCapture.Handle);
					}
					else
					{
						llRetCode = LowLevelReturnCode.FailNoAudioSignal;
					}
				} // end microphone & analog

				if (llRetCode == LowLevelReturnCode.Ok)
				{
					this.xmslPreviewData.AudioCapture.IsStarted = false;
					string msg = $"Xmsl_CreateModule of AudioCapture {this.xmslPreviewData.AudioCapture.Handle} on port {this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex} succeeded";
					Log.Debug(msg, "LocalPreview_CreateAudioCaptureIfNeeded");
					retVal = new LowLevelResult(llRetCode, "LocalPreview_CreateAudioCaptureIfNeeded", msg);
				}
				else if (llRetCode == LowLevelReturnCode.FailNoAudioSignal)
				{
					//We expect this sometimes if no signal
					this.xmslPreviewData.AudioCapture.Handle = 0;
					this.xmslPreviewData.AudioCapture.IsConnectedToPlayback = false;
					this.xmslPreviewData.AudioCapture.IsStarted = false;

					string msg = $"Xmsl_CreateModule of AudioCapture on input port {this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex} failed with {llRetCode} - nothing to do";

					Log.Info(msg, "LocalPreview_CreateAudioCaptureIfNeeded");

					retVal = new Result(ResultValue.NoInputSignal, "LocalPreview_CreateAudioCaptureIfNeeded", msg);
				}
				else
				{
					this.xmslPreviewData.AudioCapture.Handle = 0;
					this.xmslPreviewData.AudioCapture.IsConnectedToPlayback = false;
					this.xmslPreviewData.AudioCapture.IsStarted = false;

					string msg = $"Xmsl_CreateModule of AudioCapture for input port {this.xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex} failed with return code {llRetCode}";

					Log.Error(msg, "LocalPreview_CreateAudioCaptureIfNeeded");

					retVal = new LowLevelResult(llRetCode, "LocalPreview_CreateAudioCaptureIfNeeded", msg);
				}
			}

			return retVal;
		} // end LocalPreview_CreateAudioCaptureIfNeeded

		//create Audio Playback
		private Result LocalPreview_CreateAudioPlayback()
		{
			if (!isAudioEnabledOnDevice)
			{
				return new Result(ResultValue.OperationFailed, "LocalPreview_CreateAudioPlayback", "Audio is disabled across device");
			}

			// Playback always targets the DisplayPort audio port, whatever input is selected.
			this.xmslPreviewData.AudioPlayback.Parameters.m_uiPortIndex = (uint)this.lowLevelFrontEnd.DisplayPortAudioPortIndex;

			LowLevelReturnCode llRetCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref this.xmslPreviewData.AudioPlayback.Parameters, out this.xmslPreviewData.AudioPlayback.Handle);

			string msg;

			if (llRetCode == LowLevelReturnCode.Ok)
			{
				msg = $"Xmsl_CreateModule of DisplayPort audio playback {this.xmslPreviewData.AudioPlayback.Handle} succeeded";

				Log.Debug(msg, "LocalPreview_CreateAudioPlayback");
			}
			else
			{
				msg = $"Xmsl_CreateModule of DisplayPort audio playback failed with return code {llRetCode}";

				Log.Error(msg, "LocalPreview_CreateAudioPlayback");
			}

			return new LowLevelResult(llRetCode, "LocalPreview_CreateAudioPlayback", msg);
		} // end LocalPreview_CreateAudioPlayback

		//start video capture
		private Result LocalPreview_StartVideoCapture(XmslPreviewData.VideoCaptureData currentVideoCaptureEntry, VideoCapture pipelineCaptureModule)
		{
			Result retVal;

			//if the PipelineCaptureModule is null, it may have been deleted - or is a passthrough
			if ((pipelineCaptureModule == null) || (pipelineCaptureModule?.Settings.UserAction == UserAction.Start))
			{
				//start the capture module
				LowLevelReturnCode llRetCode = NativeMethods.Xmsl_StartSource(currentVideoCaptureEntry.Handle);

				string msg;

				if (llRetCode == LowLevelReturnCode.Ok)
				{
					currentVideoCaptureEntry.IsStarted = true;
					msg = $"Xmsl_StartSource of VideoCapture {currentVideoCaptureEntry.Handle} succeeded";
					Log.Debug(msg, "LocalPreview_StartVideoCapture");
				}
				else
				{
					msg = $"Xmsl_StartSource of VideoCapture {currentVideoCaptureEntry.Handle} failed with return code {llRetCode}";
					Log.Error(msg, "LocalPreview_StartVideoCapture");
				}

				retVal = new LowLevelResult(llRetCode, "LocalPreview_StartVideoCapture", msg);
			}
			else
			{
				string msg = $"User set video capture {currentVideoCaptureEntry.Handle} on input port {currentVideoCaptureEntry.Parameters.m_uiPortIndex} to Stop - not started for Local Preview";

				Log.Info(msg, "LocalPreview_StartVideoCapture");

				retVal = new Result(ResultValue.OperationFailed, "LocalPreview_StartVideoCapture", msg);
			}

			return retVal;
		}//end LocalPreview_StartVideoCapture

		//connect the video capture data to the compositor window
		private Result LocalPreview_ConnectVideoCaptureToCompositor(XmslPreviewData.VideoCaptureData videoCaptureData)
		{
			Result retVal;

			//get the Local Preview drawing location informaton by input port index (same as video capture index)
			InputDrawLocation inputDrawLocation;

			// A port with no draw location gets INVALID_API_CALL and is never connected.
			if (this.drawLocationsByInputPortIndex.TryGetValue((int)videoCaptureData.Parameters.m_uiPortIndex, out inputDrawLocation))
			{
				//create a type casted copy of the data - because we will adjust the scaling for interlaced sources
				NativeMethods.Xmsl_Rect videoBounds = NativeConverters.ToNative(inputDrawLocation.VideoBounds);

				// Defaults: letterboxed into the drawing location at z-order 1. Frame-rate
				// decimation is added below only for interlaced or larger-than-1080p inputs.
				var linkParam = new NativeMethods.Xmsl_ModLinkVideoParam
				                {
				                    m_uiActiveParams = NativeMethods.ModLinkVideoActiveParams.m_bDstRect |
				                                       NativeMethods.ModLinkVideoActiveParams.m_bScaleType |
				                                       NativeMethods.ModLinkVideoActiveParams.m_bZOrder,
				                    m_oDstRect = videoBounds, //default to letterboxed
				                    m_eScaleType = NativeMethods.Xmsl_ScaleType.XmslScType_LetterBox,
				                    m_uiZOrder = 1,
				                };



				using (this.inputSignalInfoAsyncLock.Lock())
				{
					InputSignalInfo inputSignalInfoEntry;

					// Interlaced video fix, if input is interlaced we need to decimate the frame rate
					if (this.inputSignalInfoByPortIndex.TryGetValue((int)videoCaptureData.Parameters.m_uiPortIndex, out inputSignalInfoEntry))
					{
						// Interlaced is tested first, so an interlaced source larger than 1080p
						// still gets 4. For example, 60 fps in gives 15 fps to the compositor.
						if (inputSignalInfoEntry.VideoParameters?.Mode.IsInterlaced ?? false)
						{
							linkParam.m_uiFpsDivisor = 4;
							linkParam.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bFpsDivisor;
						}
						//adaptive scaling for 4K inputs
						else if ((inputSignalInfoEntry.VideoParameters?.Mode.FrameSize.Width > 1920) || inputSignalInfoEntry.VideoParameters?.Mode.FrameSize.Height > 1080)
						{
							//use divisor of two to decimate frame rate for 1080p60 tiles
							linkParam.m_uiFpsDivisor = 2;
							// The divisor is flagged active alongside its value in
							// m_uiActiveParams.
							linkParam.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bFpsDivisor;
						}
					}
				} // end asyncLock


				//always use same mediaType with frame rate divisor for video
				linkParam.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;

                // The compositor input port equals the capture's port index, so each input has its
                // own compositor port.
                LowLevelReturnCode llRetCode = NativeMethods.Xmsl_ConnectModule(videoCaptureData.Handle, this.xmslPreviewData.Compositor.Handle, videoCaptureData.Parameters.m_uiPortIndex, ref linkParam, IntPtr.Zero);

				string msg;

				if (llRetCode == LowLevelReturnCode.Ok)
				{
					// Set only on success, so a failed connect is retried on the next apply.
					videoCaptureData.IsConnectedToCompositor = true;
					msg = $"Xmsl_ConnectModule of Local Preview video capture {videoCaptureData.Handle} port index {videoCaptureData.Parameters.m_uiPortIndex} to compositor {this.xmslPreviewData.Compositor.Handle} input port {videoCaptureData.Parameters.m_uiPortIndex} succeeded";
					Log.Debug(msg, "LocalPreview_ConnectVideoCaptureToCompositor");
				}
				else
				{
					msg = $"Xmsl_ConnectModule of Local Preview video capture {videoCaptureData.Handle} port index {videoCaptureData.Parameters.m_uiPortIndex} to compositor {this.xmslPreviewData.Compositor.Handle} input port {videoCaptureData.Parameters.m_uiPortIndex} failed with return code {llRetCode}";
					Log.Error(msg, "LocalPreview_ConnectVideoCaptureToCompositor");
				}

				retVal = new LowLevelResult(llRetCode, "LocalPreview_ConnectVideoCaptureToCompositor", msg);
			}
			else
			{
				string msg = $"Unable to locate draw module information entry for input port index {videoCaptureData.Parameters.m_uiPortIndex}";
				Log.Error(msg, "LocalPreview_ConnectVideoCaptureToCompositor");

				retVal = new Result(ResultValue.OperationInvalid, "LocalPreview_ConnectVideoCaptureToCompositor", msg);
			}

			return retVal;
		}//end LocalPreview_ConnectVideoCaptureToCompositor

		//create a video capture module corresponding to an XMSL handle, if needed
		private Result LocalPreview_CreateVideoCaptureIfNeeded(XmslPreviewData.VideoCaptureData currentVideoCaptureEntry, VideoCapture pipelineVideoCapture)
		{
			Result retVal = new Result();

			bool captureAlreadyExists = false;

			// Get module handle that was created earlier with XMSL and saved it - if we can find it
			XmslModuleData currentXmslModuleData;
			if ((pipelineVideoCapture != null) && this.xmslInstanceDataByModuleID.TryGetValue(pipelineVideoCapture.ModuleID, out currentXmslModuleData))
			{
				// Reuses the saved handle and its pixel format, so the shared capture is not
				// reconfigured. The result is ERROR_FAIL, which is not a SUCCESS result.
				currentVideoCaptureEntry.Handle = currentXmslModuleData.Handle;
				currentVideoCaptureEntry.Parameters.m_oPixFmt = NativeConverters.ToNative(currentXmslModuleData.PixelFormat);
				captureAlreadyExists = true;

				string msg = $"XMSL video Capture {pipelineVideoCapture.PortIndex} already exists - using existing capture for Local Preview";

				retVal = new Result(ResultValue.OperationFailed, "LocalPreview_CreateVideoCaptureIfNeeded", msg);
			}

			if (!captureAlreadyExists)
			{
				// New preview-only captures are created as ARGB_8.
				currentVideoCaptureEntry.Parameters.m_oPixFmt = NativeMethods.Xmsl_PixelFormat.XmslPixFmt_ARGB_8;

				LowLevelReturnCode llRetCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref currentVideoCaptureEntry.Parameters, out currentVideoCaptureEntry.Handle);

				string msg;

				if (llRetCode == LowLevelReturnCode.Ok)
				{
					msg = $"Xmsl_CreateModule of VideoCapture {currentVideoCaptureEntry.Handle} for input port {currentVideoCaptureEntry.Parameters.m_uiPortIndex} succeeded";

					Log.Debug(msg, "LocalPreview_CreateVideoCaptureIfNeeded");

					retVal = new LowLevelResult(llRetCode, "LocalPreview_CreateVideoCaptureIfNeeded", msg);
				}
				else if (llRetCode == LowLevelReturnCode.FailNoVideoSignal)
				{
					//We expect this sometimes if no signal
					msg = $"Xmsl_CreateModule of VideoCapture {currentVideoCaptureEntry.Handle} for input port {currentVideoCaptureEntry.Parameters.m_uiPortIndex} failed because there is no signal at the input";

					Log.Info(msg, "LocalPreview_CreateVideoCaptureIfNeeded");

					retVal = new Result(ResultValue.NoInputSignal, "LocalPreview_CreateVideoCaptureIfNeeded", msg);
				}
				else
				{
					msg = $"Xmsl_CreateModule of VideoCapture for input port {currentVideoCaptureEntry.Parameters.m_uiPortIndex} failed with return code {llRetCode}";

					Log.Error(msg, "LocalPreview_CreateVideoCaptureIfNeeded");

					retVal = new LowLevelResult(llRetCode, "LocalPreview_CreateVideoCaptureIfNeeded", msg);
				}
			}

			return retVal;
		} // end LocalPreview_CreateVideoCaptureIfNeeded

		//connect a compositor to an XWindow
		private Result LocalPreview_ConnectCompositorToXWindow()
		{
			var linkParam = new NativeMethods.Xmsl_ModLinkVideoParam();
			linkParam.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;
			linkParam.m_uiActiveParams = NativeMethods.ModLinkVideoActiveParams.m_bSyncGroupId;
			// Uses the same sync group id as the audio capture-to-playback link.
			linkParam.m_uiSyncGroupId = XmslPreviewData.SynchronizationID;

			// The compositor output connects to input 0 of the XWindow.
			LowLevelReturnCode llRetCode = NativeMethods.Xmsl_ConnectModule(this.xmslPreviewData.Compositor.Handle, this.xmslPreviewData.XWindow.Handle, 0, ref linkParam, IntPtr.Zero);

			string msg;

			if (llRetCode == LowLevelReturnCode.Ok)
			{
				this.xmslPreviewData.Compositor.IsConnectedToXWindow = true;
				msg = $"Xmsl_ConnectModule of Local Preview compositor {this.xmslPreviewData.Compositor.Handle} to XWindow {this.xmslPreviewData.XWindow.Handle} succeeded";
				Log.Debug(msg, "LocalPreview_ConnectCompositorToXWindow");
			}
			else
			{
				msg = $"Xmsl_ConnectModule of Local Preview compositor {this.xmslPreviewData.Compositor.Handle} to XWindow module {this.xmslPreviewData.XWindow.Handle} failed with return code {llRetCode}";
				Log.Error(msg, "LocalPreview_ConnectCompositorToXWindow");
			}

			return new LowLevelResult(llRetCode, "LocalPreview_ConnectCompositorToXWindow", msg);
		} // end LocalPreview_ConnectCompositorToXWindow

		#endregion
	}
}
