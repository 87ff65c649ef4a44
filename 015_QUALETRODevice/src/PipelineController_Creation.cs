/*
 * Creates the native XMSL modules behind pipeline modules and records each native handle in
 * xmslInstanceDataByModuleID under the pipeline module's ID. Capture modules can reuse, stop or
 * destroy modules already held in xmslPreviewData before a new one is created, and video captures
 * can also start a periodic snapshot timer kept in periodicSnapshotByModuleHandle. Processor and
 * encoder creation add a deep copy of each module to currentFunctionalPipeline and map the
 * incoming module ID to that copy in the caller's dictionary. The batch methods collect one Result
 * per module and keep going after a failure. The last part resolves a streamer's source address
 * against the chosen Ethernet interface's addresses.
 */
using Nito.AsyncEx;
using QUALETRO.Types;
using Encoder = QUALETRO.Types.Encoder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utilities.Internal.Shared;

namespace QUALETRO.Device
{
    partial class PipelineController
    {
        #region Create XMSL dependancies

        /// <summary>
        /// Checks the input before delegating. A null module or a module that is not a capture type
        /// gives InvalidParameters. A module ID already in xmslInstanceDataByModuleID gives
        /// OperationBypassed. Any other module goes to CreateThisXMSLCaptureModule, so a module ID
        /// gets at most one native handle through this path.
        /// </summary>
        private Result CreateXMSLCaptureModuleIfNeeded(IOutModules captureModule)
        {
            Result returnResult;

            if (captureModule != null)
            {
                if (Pipeline.IsACaptureModule(captureModule))
                {
                    // This check is needed because CreateThisXMSLCaptureModule registers a success
                    // with Dictionary.Add, which throws if the key is already present.
                    if (!xmslInstanceDataByModuleID.ContainsKey(captureModule.ModuleID))
                    {
                        returnResult = CreateThisXMSLCaptureModule(captureModule);
                    }
                    else
                    {
                        returnResult = new Result(SignedResultValue.OperationBypassed, "CreateXMSLCaptureModuleIfNeeded");
                    }
                }
                else
                {
                    string errorMessage = string.Format("Passed-in module is a {0} - expected a Capture module type", captureModule.GetType().Name);
                    Log.Error(errorMessage, "CreateXMSLCaptureModuleIfNeeded");
                    returnResult = new Result(ResultValue.InvalidParameters, "CreateXMSLCaptureModuleIfNeeded", errorMessage);
                }
            }
            else
            {
                string errorMessage = "Passed-in module is a null!";
                Log.Error(errorMessage, "CreateXMSLCaptureModuleIfNeeded");
                returnResult = new Result(ResultValue.InvalidParameters, "CreateXMSLCaptureModuleIfNeeded", errorMessage);
            }

            return returnResult;
        }

        /// <summary>
        /// Builds the native parameters for a video or audio capture, then either adopts a matching
        /// live module from xmslPreviewData or creates a new one with Xmsl_CreateModule. If a
        /// preview module on the same port has different parameters, it is destroyed first. Every
        /// path leaves a LowLevelReturnCode in result, and the chain at the end turns that code
        /// into a Result. Only an Ok code registers the handle.
        /// </summary>
        private Result CreateThisXMSLCaptureModule(IOutModules captureModule)
        {
            if (captureModule == null)
            {
                string errorMessage = "Passed-in module is a null!";
                Log.Error(errorMessage, "CreateThisXMSLCaptureModule");
                return new Result(ResultValue.InvalidParameters, "CreateThisXMSLCaptureModule", errorMessage);
            }

            // Do not create audio module if audio is disabled
            if (captureModule is AudioCapture && !isAudioEnabledOnDevice)
            {
                // The bypass is returned without a log entry, and no native call is made for the
                // module.
                string errorMessage = string.Format("Xmsl_CreateModule() bypassed because audio  is disabled on device ({0} {1})",
                    captureModule.GetType().Name, captureModule.ModuleID);
                return new Result(SignedResultValue.OperationBypassed, "CreateThisRecorderModule", errorMessage);
            }

            if (!Pipeline.IsACaptureModule(captureModule))
            {
                string errorMessage = string.Format("Passed-in module is a {0} - expected a Capture", captureModule.GetType().Name);
                Log.Error(errorMessage, "CreateThisXMSLCaptureModule");
                return new Result(ResultValue.InvalidParameters, "CreateThisXMSLCaptureModule", errorMessage);
            }

            // Because result starts as Fail, any path that neither adopts nor creates a module
            // ends in the generic error branch at the end. A handle of 0 means no native module;
            // the preview checks below rely on the same meaning. outputAudioParameters stays null
            // for video captures and for audio modules other than AudioCapture.
            string encoderParameterDescription = string.Empty;
            int inputPortIndex = -1;
            LowLevelReturnCode result = LowLevelReturnCode.Fail;
            AudioParameters outputAudioParameters = null;
            UInt64 xmslModuleHandle = 0;

            VideoCapture videoCaptureModule = captureModule as VideoCapture;
            if (videoCaptureModule != null)
            {
                // The native struct is built from the module settings and its port. Its ToString
                // text is used only in log and result messages.
                NativeMethods.Xmsl_CaptureParam videoCaptureParams = NativeConverters.ToNative(
                    videoCaptureModule.Settings, videoCaptureModule.PortIndex);
                encoderParameterDescription = videoCaptureParams.ToString();
                inputPortIndex = videoCaptureModule.PortIndex;

                bool wasAlreadyConfigured = false;
                // Finds the preview-side video capture that uses the same input port. The
                // null-conditional chain gives null when there is no preview data or no video
                // capture list.
                XmslPreviewData.VideoCaptureData xmslVcData =
                  xmslPreviewData?.VideoCaptures?.FirstOrDefault(d => d.Parameters.m_uiPortIndex == videoCaptureModule.PortIndex);
                // There are three cases. With no live preview module on the port, a new module is
                // created. With a live module whose parameters equal the new ones, its handle is
                // adopted and no module is created. With a live module whose parameters differ,
                // that module is destroyed and a new one is created.
                if (xmslVcData == null || xmslVcData.Handle == 0)
                {
                    // Do nothing: existing module is not used currently
                }
                else if (xmslVcData != null && xmslVcData.Parameters == videoCaptureParams)
                {
                    xmslModuleHandle = xmslVcData.Handle;
                    result = LowLevelReturnCode.Ok;
                    wasAlreadyConfigured = true;
                    // Is the VideoCapture module master or slave?
                    if (videoCaptureModule.Settings.UserAction == UserAction.Stop)
                    {
                        LowLevelReturnCode returnStop = NativeMethods.Xmsl_StopSource(xmslVcData.Handle);
                        xmslVcData.IsStarted = false;
                        if (returnStop == LowLevelReturnCode.Ok)
                        {
                            Log.Debug($"Xmsl_StopSource of video capture {xmslVcData.Handle} on " +
                                $"input {xmslVcData.Parameters.m_uiPortIndex}, not visible from " +
                                $"the public pipeline, succeeded");
                        }
                        else
                        {
                            Log.Error($"Xmsl_StopSource of video capture {xmslVcData.Handle}, " +
                                $"on input {xmslVcData.Parameters.m_uiPortIndex} not visible from " +
                                $"the public pipeline, failed with return code {returnStop}");
                        }
                    }
                }
                else
                {
                    // The preview record is reset to handle 0, not connected and not started
                    // whatever Xmsl_DestroyModule returns. A later lookup therefore treats this
                    // port as having no live preview module.
                    LowLevelReturnCode returnDestroy = NativeMethods.Xmsl_DestroyModule(xmslVcData.Handle);
                    xmslVcData.Handle = 0;
                    xmslVcData.IsConnectedToCompositor = false;
                    xmslVcData.IsStarted = false;
                    if (returnDestroy == LowLevelReturnCode.Ok)
                    {
                        Log.Debug($"Xmsl_DestroyModule of video capture {xmslVcData.Handle} " +
                            $"on input {xmslVcData.Parameters.m_uiPortIndex}, not visible " +
                            $"from the public pipeline, succeeded");
                    }
                    else
                    {
                        Log.Error($"Xmsl_DestroyModule of video capture {xmslVcData.Handle} " +
                            $"on input {xmslVcData.Parameters.m_uiPortIndex}, not visible " +
                            $"from the public pipeline, failed with return code {returnDestroy}");
                    }
                }

                // The out handle replaces the default 0 only here. An adopted handle skips the
                // native creation.
                if (wasAlreadyConfigured == false)
                {
                    result = NativeMethods.Xmsl_CreateModule(
                        lowLevelFrontEnd.SessionHandle, ref videoCaptureParams, out xmslModuleHandle);
                }

                if (result == LowLevelReturnCode.Ok)
                {
                    // Snapshot timers are keyed by native handle, so an adopted handle can already
                    // have one. The old timer is disposed and removed before a new one may start.
                    // This keeps at most one timer per handle and lets changed snapshot settings
                    // take effect.
                    if (periodicSnapshotByModuleHandle.TryGetValue(xmslModuleHandle, out PeriodicSnapshot periodicSnapshot))
                    {
                        // Stop and destroy since settings changed
                        periodicSnapshot.Dispose();
                        periodicSnapshotByModuleHandle.Remove(xmslModuleHandle);
                    }
                    // The snapshot file is fixed per input port. For example, port 2 with JPEG
                    // writes /tmp/previews/FullSizeSnapshot2.jpg, and each refresh overwrites it.
                    if (videoCaptureModule.Settings.EnablePeriodicSnapshot)
                    {
                        // Every format other than JPEG gets the png extension.
                        string snapshotExt = videoCaptureModule.Settings.SnapshotFormat == ImageFileFormat.JPEG ? $"jpg" : $"png";

                        // Periodic Snapshot image file location
                        if (!System.IO.Directory.Exists("/tmp/previews"))
                        {
                            System.IO.Directory.CreateDirectory("/tmp/previews");
                        }

                        // Snapshot are stored as /tmp/previews/FullSizeSnapshot{PortIndex}.{ext}, the name the web UI reads
                        periodicSnapshot = new PeriodicSnapshot();
                        // Create and execute a timer that calls Xmsl_SaveZoomedSnapshot() to generate the snapshot file.
                        if (periodicSnapshot.Start(
                            lowLevelFrontEnd.SessionHandle,
                            xmslModuleHandle,
                            $"{"/tmp/previews"}/{"FullSizeSnapshot"}{inputPortIndex}.{snapshotExt}",
                            videoCaptureModule.Settings.SnapshotFormat,
                            videoCaptureModule.Settings.SnapshotWidth,
                            videoCaptureModule.Settings.SnapshotPeriod)
                            .IsSuccess)
                        {
                            periodicSnapshotByModuleHandle.Add(xmslModuleHandle, periodicSnapshot);
                        }
                        else
                        {
                            periodicSnapshot.Dispose();
                        }
                    }
                }
            }
            else
            {
                // At most one of these casts applies to a given module. If none applies, the port
                // stays -1 and the module ends with FailInputPortNotAvailable.
                var audioCaptureModule = captureModule as AudioCapture;
                var analogAudioCaptureModule = captureModule as AnalogAudioCapture;
                var microphoneCaptureModule = captureModule as MicrophoneCapture;
                bool isAudioCapture = audioCaptureModule != null;

                bool wasAlreadyConfigured = false;
                bool isInputSignalValid = false;
                bool isAudioCompatible = false;
                bool isMasterUserAction = false;

                // Takes the port from the first module type that matches, in the order
                // AudioCapture, AnalogAudioCapture, MicrophoneCapture. It falls back to -1.
                inputPortIndex = audioCaptureModule?.PortIndex ??
                  analogAudioCaptureModule?.PortIndex ??
                  microphoneCaptureModule?.PortIndex ??
                  -1;

                // Non-AudioCapture audio modules never take the fail-safe path. For them, a
                // missing input, an invalid signal or UserAction.Stop all end in NoMatchingInput. An
                // analog audio capture taken for talkback is on as a started one is.
                bool isMaster = (audioCaptureModule?.Settings?.UserAction ??
                  analogAudioCaptureModule?.Settings?.UserAction ??
                  microphoneCaptureModule?.Settings?.UserAction ??
                  UserAction.Stop) is UserAction.Start or UserAction.Talkback;

                // Check coherency of the audio signal availability with expected module type
                if (inputPortIndex >= 0)
                {
                    // Fail-safe applies only to AudioCapture. It sets all three flags without
                    // looking at the input signal. This is the only place isMasterUserAction
                    // becomes true, and that enables the fail-safe native flags further down.
                    bool isFailSafeAudioEnabled = isAudioCapture && audioCaptureModule.Settings.FailSafeAudioEnabled;
                    if (isFailSafeAudioEnabled)
                    {
                        // If fail safe is enabled allow implicit creation using video clock and no settings.
                        isAudioCompatible = isInputSignalValid = isMasterUserAction = true;
                    }
                    else
                    {
                        // The Nito AsyncEx lock is held while inputSignalInfoByPortIndex is read,
                        // and the using block releases it. A port with no entry leaves every flag
                        // false, so the module ends with FailInputPortNotAvailable.
                        using (inputSignalInfoAsyncLock.Lock())
                        {
                            InputSignalInfo inputSignalInfo = null;
                            if (inputSignalInfoByPortIndex.TryGetValue(inputPortIndex, out inputSignalInfo))
                            {
                                // For analog and microphone captures, validity is IsAudioPresent
                                // and compatibility equals validity. For AudioCapture, that value
                                // is overwritten by whether AudioParameters is non-null.
                                isInputSignalValid = inputSignalInfo.IsAudioPresent;
                                if (isAudioCapture)
                                {
                                    isInputSignalValid = inputSignalInfo.AudioParameters != null;     // We want to keep the parameters for the error correction below even if the audio is diabled
                                    if (isInputSignalValid)
                                    {
                                        // The clone is taken before the compatibility test, so it
                                        // is available both for XmslModuleData on success and for
                                        // the FailUnsupportedFormat message.
                                        outputAudioParameters = inputSignalInfo.AudioParameters.DeepClone() as AudioParameters;

                                        isAudioCompatible = IsAudioSignalCompatible(audioCaptureModule.PortIndex, inputSignalInfo.AudioParameters);
                                    }
                                }
                                else
                                {
                                    isAudioCompatible = isInputSignalValid;
                                }
                            }
                        }
                    }
                }

                // Valid input with a Start or Talkback action and a compatible signal builds
                // native parameters. Valid input with an incompatible signal gives
                // FailUnsupportedFormat. Any other combination gives FailInputPortNotAvailable.
                if (isInputSignalValid && isMaster)
                {
                    if (isAudioCompatible)
                    {
                        // The module header type is set after the initializer because it is a
                        // field of the nested m_oParamHdr struct.
                        NativeMethods.Xmsl_AudioCaptureParam moduleParams = new NativeMethods.Xmsl_AudioCaptureParam
                        {
                            m_uiPortIndex = (uint)inputPortIndex,
                            m_bEnableSilenceFailsafe = true,    // If a capture has no audio, generate silence audio		
                        };

                        moduleParams.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Src_AudioCapture;

                        // Specify capture sample format
                        if (lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(inputPortIndex))
                        {
                            moduleParams.m_eFormat = lowLevelFrontEnd.PreferredAnalogInputCaptureFormat;
                        }
                        else if (inputPortIndex == lowLevelFrontEnd.MicrophoneInputPortIndex)
                        {
                            // Microphone is recorded according to user settings.
                            moduleParams.m_eFormat = NativeConverters.ToNative(microphoneCaptureModule.Settings.SamplingFormat);
                        }

                        // A preview audio capture is a reuse candidate only when its handle is
                        // non-zero and it uses the same input port. The parameter comparison that
                        // follows includes the format chosen above.
                        if ((xmslPreviewData?.AudioCapture?.Handle ?? 0) != 0 && xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex == inputPortIndex)
                        {
                            if (xmslPreviewData.AudioCapture.Parameters == moduleParams)
                            {
                                xmslModuleHandle = xmslPreviewData.AudioCapture.Handle;
                                result = LowLevelReturnCode.Ok;
                                wasAlreadyConfigured = true;

                                // Is the AudioCapture module master or slave?
                                if ((audioCaptureModule?.Settings?.UserAction ??
                                  analogAudioCaptureModule?.Settings?.UserAction ??
                                  microphoneCaptureModule?.Settings?.UserAction ??
                                  UserAction.Stop) == UserAction.Stop)
                                {
                                    LowLevelReturnCode returnStop = NativeMethods.Xmsl_StopSource(xmslPreviewData.AudioCapture.Handle);
                                    xmslPreviewData.AudioCapture.IsStarted = false;
                                    if (returnStop == LowLevelReturnCode.Ok)
                                    {
                                        Log.Debug($"Xmsl_StopSource of audio capture {xmslPreviewData.AudioCapture.Handle}, " +
                                            $"not visible from the public pipeline, succeeded");
                                    }
                                    else
                                    {
                                        Log.Error($"Xmsl_StopSource of audio capture {xmslPreviewData.AudioCapture.Handle}, " +
                                            $"not visible from the public pipeline, failed with return code {returnStop}");
                                    }
                                }
                            }
                            else
                            {
                                // Unlike the video path, the preview record is reset only when the
                                // destroy succeeds. Its format is then marked Failsafe for
                                // AudioCapture or NoAudio for the other types. After a failed
                                // destroy the old handle stays in the record.
                                LowLevelReturnCode returnDestroy = NativeMethods.Xmsl_DestroyModule(xmslPreviewData.AudioCapture.Handle);
                                if (returnDestroy == LowLevelReturnCode.Ok)
                                {
                                    Log.Debug($"Xmsl_DestroyModule of audio capture {xmslPreviewData.AudioCapture.Handle}, " +
                                        $"not visible from the public pipeline, succeeded");
                                    xmslPreviewData.AudioCapture.Handle = 0;
                                    xmslPreviewData.AudioCapture.IsConnectedToPlayback = false;
                                    xmslPreviewData.AudioCapture.IsStarted = false;
                                    xmslPreviewData.AudioCapture.Parameters.m_eFormat = isAudioCapture ?
                                      NativeMethods.Xmsl_AudioFormat.Failsafe : NativeMethods.Xmsl_AudioFormat.NoAudio;
                                }
                                else
                                {
                                    Log.Error($"Xmsl_DestroyModule of audio capture {xmslPreviewData.AudioCapture.Handle}, " +
                                        $"not visible from the public pipeline, failed with return code {returnDestroy}");
                                }
                            }
                        }

                        // The fail-safe flags are added only for a new module. audioCaptureModule
                        // is non-null here whenever isMasterUserAction is true, because only the
                        // AudioCapture fail-safe path sets that flag.
                        if (!wasAlreadyConfigured)
                        {
                            if (isMasterUserAction)
                            {
                                moduleParams.m_bAllowStartInFailsafe = true;
                                moduleParams.m_bEnableSilenceFailsafe = true; // If a capture has no audio, generate silence audio		
                                moduleParams.m_oFlags |= NativeMethods.Xmsl_AudioFlags.m_bForceFailsafeFormat; // Always output settings format even if a different format is detected at input
                                moduleParams.m_eDefaultFailsafeFormat = NativeConverters.ToNative(audioCaptureModule.Settings.ExpectedAudioSamplingFormat);
                            }
                            result = NativeMethods.Xmsl_CreateModule(
                                lowLevelFrontEnd.SessionHandle, ref moduleParams, out xmslModuleHandle);
                            Log.Debug($"returnCode = {result}, parameterDescription = {moduleParams.ToString()}");
                        }

                        // The description is kept for the success log and for the generic error
                        // message.
                        encoderParameterDescription = moduleParams.ToString();
                    }
                    else
                    {
                        result = LowLevelReturnCode.FailUnsupportedFormat;
                    }
                }
                else
                {
                    result = LowLevelReturnCode.FailInputPortNotAvailable;
                }
            }


            // The low-level code maps to a Result. Ok registers the handle and gives Success.
            // FailNoVideoSignal and FailInputPortNotAvailable give NoInputSignal.
            // FailUnsupportedFormat gives FormatNotSupported. Any other code is wrapped in a
            // LowLevelResult.
            if (result == LowLevelReturnCode.Ok)
            {
                // Dictionary.Add throws if the module ID is already present.
                // CreateXMSLCaptureModuleIfNeeded checks for that before calling here.
                xmslInstanceDataByModuleID.Add(captureModule.ModuleID, new XmslModuleData()
                {
                    Handle = xmslModuleHandle,
                    AudioParameters = outputAudioParameters
                });

                string returnMessage = string.Format("Xmsl_CreateModule() succeeded in creating XMSL {0} module {1} for pipeline module #{2} using parameters {3}",
                    captureModule.GetType().Name, xmslModuleHandle, captureModule.ModuleID, encoderParameterDescription);

                Log.Info(returnMessage, "CreateThisXMSLCaptureModule");

                return new Result(ResultValue.Success, "CreateThisXMSLCaptureModule", returnMessage);
            }
            else if (result == LowLevelReturnCode.FailNoVideoSignal)
            {
                string returnMessage = string.Format("Xmsl_CreateModule() failed to create the XMSL {0} module because there is no video signal on input port #{1}.",
                    captureModule.GetType().Name, inputPortIndex);
                Log.Warn(returnMessage, "CreateThisXMSLCaptureModule");

                return new Result(ResultValue.NoInputSignal, "CreateThisXMSLCaptureModule", returnMessage);
            }
            else if (result == LowLevelReturnCode.FailInputPortNotAvailable)
            {
                AudioCapture audioCaptureModuleForLog = captureModule as AudioCapture;
                AnalogAudioCapture analogAudioCaptureModuleForLog = captureModule as AnalogAudioCapture;
                MicrophoneCapture microphoneCaptureModuleForLog = captureModule as MicrophoneCapture;
                // Unlike isMaster above, only Start counts here. A Talkback module that reaches
                // this branch is reported with the audio-is-disabled wording.
                bool isMasterForLog = (audioCaptureModuleForLog?.Settings?.UserAction ??
                  analogAudioCaptureModuleForLog?.Settings?.UserAction ??
                  microphoneCaptureModuleForLog?.Settings?.UserAction ??
                  UserAction.Stop) == UserAction.Start;
                string returnMessage;

                if (isMasterForLog)
                {
                    returnMessage = string.Format("Xmsl_CreateModule() failed to create the XMSL {0} module because there is no audio signal on input port #{1}.",
                    captureModule.GetType().Name, inputPortIndex);
                }
                else
                {
                    returnMessage = string.Format("Xmsl_CreateModule() failed to create the XMSL {0} module because audio is disabled on input port #{1}.",
                    captureModule.GetType().Name, inputPortIndex);
                }
                Log.Warn(returnMessage, "CreateThisXMSLCaptureModule");

                if (isMasterForLog)
                {
                    return new Result(ResultValue.NoInputSignal, "CreateThisXMSLCaptureModule", returnMessage);
                }
                else
                {
                    return new Result(ResultValue.NoInputSignal, "CreateThisXMSLCaptureModule", returnMessage);
                }
            }
            else if (result == LowLevelReturnCode.FailUnsupportedFormat)
            {
                // Analog and microphone captures never set outputAudioParameters, so their message
                // shows "(no parameters found)".
                string returnMessage = string.Format("Xmsl_CreateModule() failed to create the XMSL {0} module because the audio signal on input port #{1} is not compatible: [{2}].",
                    captureModule.GetType().Name, inputPortIndex, (outputAudioParameters != null ? outputAudioParameters.ToString() : "(no parameters found)"));
                Log.Warn(returnMessage, "CreateThisXMSLCaptureModule");

                return new Result(ResultValue.FormatNotSupported, "CreateThisXMSLCaptureModule", returnMessage);
            }
            else
            {
                string returnMessage = string.Format("Xmsl_CreateModule() failed to create the XMSL {0} module with return code {1} using params: [{2}]",
                    captureModule.GetType().Name, result, encoderParameterDescription);
                Log.Error(returnMessage, "CreateThisXMSLCaptureModule");

                return new LowLevelResult(result, "CreateThisXMSLCaptureModule", returnMessage);
            }
        }

        #endregion

        #region Create modules

        /// <summary>
        /// Each module is handled on its own and every outcome is collected. A module that is not
        /// an AVProcessor adds InvalidParameters but does not stop the loop. Full success returns a
        /// single Success aggregate; otherwise every collected Result is returned.
        /// </summary>
        private AggregateResult CreateProcessorModules(IEnumerable<IModule> modules, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            List<Result> results = new List<Result>();

            foreach (IModule module in modules)
            {
                AVProcessor processor = module as AVProcessor;

                if (processor != null)
                {
                    results.Add(CreateThisProcessorModule(processor, currentModuleByNewModuleID));
                }
                else
                {
                    string errorMessage = string.Format("{0} #{1} found in module list supposed to contain only Processor modules!",
                        module.GetType().Name, module.ModuleID);

                    Log.Error(errorMessage, "CreateProcessorModules");

                    results.Add(new Result(ResultValue.InvalidParameters, "CreateProcessorModules", errorMessage));
                }
            }

            if (AggregateResult.AreAllSuccess(results))
            {
                return new AggregateResult(ResultValue.Success, "CreateProcessorModules");
            }
            else
            {
                return new AggregateResult(results);
            }
        }

        /// <summary>
        /// Decides whether a processor needs a native compositor. If it does not, the module is
        /// only recorded in the functional pipeline and no handle is registered. If it does, the
        /// compositor is created first, and the module is recorded and its handle registered only
        /// when that succeeds.
        /// </summary>
        private Result CreateThisProcessorModule(AVProcessor processor, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            if (processor == null)
            {
                Log.Error("passed-in module is null", "CreateThisProcessorModule");
                return new Result(ResultValue.InternalDataIncorrect, "CreateThisProcessorModule");
            }

            // Only inputs of type VideoProcessorSource are counted. Audio or other inputs do not
            // affect whether a compositor is needed.
            var numVideoSourceConnected = processor.Ins.Count(m => m is VideoProcessorSource);

            // We create a video compositor input module (such that the input port is controled by the user settings). 
            // The other source modules present (and disabled) in the multi-instance VSM.
            if (numVideoSourceConnected <= 1 && !processor.Settings.InputFailSafe)
            {

                AVProcessor moduleDeepCopy = processor.DeepClone() as AVProcessor;

                currentFunctionalPipeline.Modules.Add(moduleDeepCopy);
                // The indexer overwrites an existing entry, so a repeated module ID replaces the
                // earlier mapping instead of throwing.
                currentModuleByNewModuleID[processor.ModuleID] = moduleDeepCopy; // Updload
                string returnMessage = $"Processor {processor.ModuleID} has {numVideoSourceConnected} video source: no compositor needed";
                Log.Info(returnMessage, "CreateThisProcessorModule");

                return new Result(SignedResultValue.OperationBypassed, "CreateThisProcessorModule", returnMessage);
            }
            else
            {
                // The compositor parameters come only from the processor settings.
                NativeMethods.Xmsl_CompositorParam moduleParams = NativeConverters.ToNative(processor.Settings);

                UInt64 xmslModuleHandle;
                var result = NativeMethods.Xmsl_CreateModule(
                    lowLevelFrontEnd.SessionHandle, ref moduleParams, out xmslModuleHandle);

                if (result == LowLevelReturnCode.Ok)
                {
                    string returnMessage = $"Xmsl_CreateModule() succeeded in creating XMSL compositor module {xmslModuleHandle} for pipeline processor module {processor.ModuleID} using parameters [{moduleParams}]";
                    Log.Info(returnMessage, "CreateThisProcessorModule");

                    // The copy is added only after native creation succeeds. A failure leaves
                    // currentFunctionalPipeline, the mapping and xmslInstanceDataByModuleID
                    // unchanged.
                    AVProcessor moduleDeepCopy = processor.DeepClone() as AVProcessor;
                    currentFunctionalPipeline.Modules.Add(moduleDeepCopy);

                    currentModuleByNewModuleID[processor.ModuleID] = moduleDeepCopy; // Update
                    // Dictionary.Add throws if this module ID already has a registered handle.
                    xmslInstanceDataByModuleID.Add(moduleDeepCopy.ModuleID, new XmslModuleData()
                    {
                        Handle = xmslModuleHandle,
                    });
                    // Create fail safe after setting currentFunctionalPipeline as preCondition
                    if (processor.Settings.InputFailSafe)
                    {
                        CreateAndLinkThisProcessorFailSafeModule(processor);
                    }
                    return new Result(ResultValue.Success, "CreateThisProcessorModule", returnMessage);
                }
                else
                {
                    string returnMessage = $"Xmsl_CreateModule() failed to create compositor module with return code {result} using parameters [{moduleParams}]";
                    Log.Error(returnMessage, "CreateThisProcessorModule");

                    return new LowLevelResult(result, "CreateThisProcessorModule", returnMessage);
                }
            }
        }

        /// <summary>
        /// This follows the same pattern as CreateProcessorModules. Non-Encoder entries add
        /// InvalidParameters and the loop continues.
        /// </summary>
        private AggregateResult CreateEncoderModules(IEnumerable<IModule> modules, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            List<Result> results = new List<Result>();

            foreach (IModule module in modules)
            {
                Encoder encoder = module as Encoder;
                if (encoder != null)
                {
                    results.Add(CreateThisEncoderModule(encoder, currentModuleByNewModuleID));
                }
                else
                {
                    string errorMessage = string.Format("{0} #{1} found in module list supposed to contain only Encoder modules!",
                        module.GetType().Name, module.ModuleID);
                    Log.Error(errorMessage, "CreateEncoderModules");

                    results.Add(new Result(ResultValue.InvalidParameters, "CreateEncoderModules", errorMessage));
                }
            }

            if (AggregateResult.AreAllSuccess(results))
            {
                return new AggregateResult(ResultValue.Success, "CreateEncoderModules");
            }
            else
            {
                return new AggregateResult(results);
            }
        }

        /// <summary>
        /// No native module is made for an encoder. A non-null encoder is deep-copied into
        /// currentFunctionalPipeline and mapped by its ID, and the result is always Success.
        /// </summary>
        private Result CreateThisEncoderModule(Encoder module, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            if (module == null)
            {
                Log.Error("passed-in module is null", "CreateThisEncoderModule");
                return new Result(ResultValue.InternalDataIncorrect, "CreateThisEncoderModule");
            }

            Encoder moduleDeepCopy = module.DeepClone() as Encoder;

            currentFunctionalPipeline.Modules.Add(moduleDeepCopy);
            currentModuleByNewModuleID[module.ModuleID] = moduleDeepCopy; // Update Dictionnary

            string returnMessage = string.Format("Encoder #{0} created", module.ModuleID);
            Log.Info(returnMessage, "CreateThisEncoderModule");
            return new Result(ResultValue.Success, "CreateThisEncoderModule", returnMessage);
        }

        /// <summary>
        /// Streamer membership is decided by StreamerHelper.IsAStreamerModule rather than by a type
        /// cast. Failures are collected the same way as for processors and encoders.
        /// </summary>
        private AggregateResult CreateStreamerModules(IEnumerable<IModule> modules, Dictionary<Guid, IModule> currentModuleByNewModuleID)
        {
            List<Result> results = new List<Result>();

            foreach (IModule module in modules)
            {
                if (StreamerHelper.IsAStreamerModule(module))
                {
                    results.Add(CreateThisStreamerModule(module, currentModuleByNewModuleID));
                }
                else
                {
                    string errorMessage = string.Format("{0} #{1} found in module list supposed to contain only Streamer modules!",
                        module.GetType().Name, module.ModuleID);
                    Log.Error(errorMessage, "CreateStreamerModules");

                    results.Add(new Result(ResultValue.InvalidParameters, "CreateStreamerModules", errorMessage));
                }
            }

            if (AggregateResult.AreAllSuccess(results))
            {
                return new AggregateResult(ResultValue.Success, "CreateStreamerModules");
            }
            else
            {
                return new AggregateResult(results);
            }
        }

        #endregion

        /// <summary>
        /// Turns the streamer's configured source address into a concrete one and reports whether
        /// it belongs to the selected network interface. The out value holds the resolved address
        /// even when false is returned.
        /// </summary>
        bool TryResolveStreamSourceAddress(IModule streamer, out string streamSourceAddress)
        {
            StreamingProtocolSettingsBase streamBaseSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings(streamer);
            bool matchFound = false;

            streamSourceAddress = streamBaseSettings.StreamSourceAddress;

            EthernetInterfaceInformation netIf = null;
            // Only Lan1 and Lan2 select an interface. Any other value leaves netIf null.
            if (streamBaseSettings.NetworkInterface == NetworkInterfaceId.Lan1)
            {
                netIf = ethernetInterface1;
            }
            else if (streamBaseSettings.NetworkInterface == NetworkInterfaceId.Lan2)
            {
                netIf = ethernetInterface2;
            }

            // The automatic IPv4 setting becomes the interface's IPv4 address. With no interface
            // it becomes an empty string, which then makes the method return false.
            if (streamSourceAddress == StreamSourceAddressAutomatic.Ipv4)
            {
                streamSourceAddress = netIf?.Ipv4Address ?? string.Empty;
            }
            else if (streamSourceAddress == StreamSourceAddressAutomatic.Ipv6)
            {
                // Takes the first IPv6 address that is not link-local. A string that does not
                // parse as an address also passes this filter. For example, ["fe80::1",
                // "2001:db8::5"] resolves to "2001:db8::5". No match gives an empty string.
                streamSourceAddress = netIf?.Ipv6Addresses.Find(x => !(System.Net.IPAddress.TryParse(x, out var ipv6) && ipv6.IsIPv6LinkLocal)) ?? string.Empty;
            }
            // An empty or whitespace address returns false without any interface check.
            if (string.IsNullOrWhiteSpace(streamSourceAddress) == false)
            {
                if (netIf != null)
                {
                    // Determined current interface Ipv4 or Ipv6 address overlaps with EthernetInterfaceInformation?
                    matchFound = netIf.Ipv4Address.Contains(streamSourceAddress) || netIf.Ipv6Addresses.Contains(streamSourceAddress);
                    if (matchFound == false)
                    {
                        var haystack = netIf.Ipv4Address + " " + string.Join(" ", netIf.Ipv6Addresses);
                        Log.Info("TryResolveStreamSourceAddress: " + streamSourceAddress + " not found in list " + haystack, "TryResolveStreamSourceAddress");
                    }
                }
                else if (streamBaseSettings.NetworkInterface == NetworkInterfaceId.NetworkInterfaceAny)
                {
                    // Special source address "::1" and "127.0.0.1" is valid
                    matchFound = true;
                }
            }

            return matchFound;
        }

        /// <summary>
        /// This is the negation of TryResolveStreamSourceAddress. The resolved address is
        /// discarded.
        /// </summary>
        bool IsStreamSourceAddressUnavailable(IModule streamer)
        {
            string streamSourceAddress;
            return !TryResolveStreamSourceAddress(streamer, out streamSourceAddress);
        }
    }
}
