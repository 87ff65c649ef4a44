using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QUALETRO.Types;
using Utilities.Device;
using System.Runtime.InteropServices;
#if MONO
using Mono.Unix;
using Mono.Unix.Native;
#endif

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        private void UpdateAVProcessorFailsafeBeforeNewPipeline(Pipeline currentFunctionalPipeline, Pipeline newFunctionalPipeline, HashSet<IModule> modulesToRemove)
        {
            foreach (var module in currentFunctionalPipeline.Modules)
            {
                var avProcessor = module as AVProcessor;

                if (avProcessor != null &&
                    avProcessor.Settings.InputFailSafe &&
                    modulesToRemove?.Contains(avProcessor) == false &&
                    xmslFailSafeByAVProcessorID.TryGetValue(avProcessor.ModuleID, out XmslModuleData failSafeData))
                {
                    List<IModule> downstreamModules = new List<IModule>();
                    List<VideoCapture> downstreamVideoCaptures = new List<VideoCapture>();

                    var newPipelineAVProcessor = newFunctionalPipeline.Modules.FirstOrDefault(m => m.ModuleID == avProcessor.ModuleID && m.GetType() == avProcessor.GetType());
                    GetUpstreamEnabledCaptures(newPipelineAVProcessor, downstreamModules, downstreamVideoCaptures);

                    if (downstreamVideoCaptures.Count > 0)
                    {
                        LowLevelReturnCode returnCode = NativeMethods.Xmsl_StartSource(failSafeData.Handle);
                        if (returnCode == LowLevelReturnCode.Ok)
                        {
                            string message = $"Fail safe drawing module {failSafeData.Handle} for AVProcessor #{avProcessor.ModuleID} is started";
                            Log.Info(message);
                        }
                        else
                        {
                            string message = $"Fail safe drawing module {failSafeData.Handle} for AVProcessor #{avProcessor.ModuleID} failed Start command with return code {returnCode}";
                            Log.Error(message);
                        }
                    }
                    else
                    {
                        LowLevelReturnCode returnCode = NativeMethods.Xmsl_StopSource(failSafeData.Handle);
                        if (returnCode == LowLevelReturnCode.Ok)
                        {
                            string message = $"Fail safe drawing module {failSafeData.Handle} for AVProcessor #{avProcessor.ModuleID} is stopped";
                            Log.Info(message);
                        }
                        else
                        {
                            string message = $"Fail safe drawing module {failSafeData.Handle} for AVProcessor #{avProcessor.ModuleID} failed Stop command with return code {returnCode}";
                            Log.Error(message);
                        }
                    }
                }
            }
        }

        private void AnalyzePipelineChanges(Pipeline originalPipeline, Pipeline modifiedPipeline, Dictionary<Guid, IModule> originalModuleByModifiedModuleID, HashSet<IModule> modulesToRemove, HashSet<IModule> modulesToAdd, HashSet<IModule> modulesToDisconnect, Dictionary<string, Credentials> modifiedStreamCredentials, bool isRecordingSupported, bool disableRecording, bool ethernetInterfaceChanged)
        {
            originalModuleByModifiedModuleID.Clear();
            modulesToRemove.Clear();
            modulesToAdd.Clear();
            modulesToDisconnect.Clear();
            List<Guid> modifiedModuleIDsMatchedOrHandled = new List<Guid>();
            foreach (var originalModule in originalPipeline.Modules)
            {
                var matchingModule = modifiedPipeline.Modules.FirstOrDefault(m => m.ModuleID == originalModule.ModuleID && m.GetType() == originalModule.GetType());

                if (matchingModule != null)
                {
                    originalModuleByModifiedModuleID[matchingModule.ModuleID] = originalModule;
                    modifiedModuleIDsMatchedOrHandled.Add(matchingModule.ModuleID);

                    bool modulesAreIdentical = false;
                    bool usesModuleSettingsValidation = false;
                    bool usesModuleSettingsAndAVLinkValidation = false;

                    if (originalModule is VideoCapture)
                    {
                        modulesAreIdentical = ((VideoCapture)originalModule).Settings == ((VideoCapture)matchingModule).Settings;
                        if (!modulesAreIdentical)
                        {
                            Log.Info($"Video capture module #{originalModule.ModuleID} to be destroyed - settings have changed");
                        }
                    }
                    else if (originalModule is AudioCapture)
                    {
                        modulesAreIdentical = ((AudioCapture)originalModule).Settings == ((AudioCapture)matchingModule).Settings;
                        if (!modulesAreIdentical)
                        {
                            Log.Info($"Audio capture module #{originalModule.ModuleID} to be destroyed - settings have changed");
                        }
                    }
                    else if (originalModule is AnalogAudioCapture)
                    {
                        modulesAreIdentical = ((AnalogAudioCapture)originalModule).Settings == ((AnalogAudioCapture)matchingModule).Settings;
                        if (!modulesAreIdentical)
                        {
                            Log.Info($"Analog audio capture module #{originalModule.ModuleID} to be destroyed - settings have changed");
                        }
                    }
                    else if (originalModule is MicrophoneCapture)
                    {
                        modulesAreIdentical = ((MicrophoneCapture)originalModule).Settings == ((MicrophoneCapture)matchingModule).Settings;
                        if (!modulesAreIdentical)
                        {
                            Log.Info($"Microphone capture module #{originalModule.ModuleID} to be destroyed - settings have changed");
                        }
                    }
                    else if (originalModule is AnalogAudioOutput)
                    {
                        modulesAreIdentical = ((AnalogAudioOutput)originalModule).Settings == ((AnalogAudioOutput)matchingModule).Settings;
                        if (!modulesAreIdentical)
                        {
                            Log.Info($"Analog audio output module #{originalModule.ModuleID} to be destroyed - settings have changed");
                        }
                        usesModuleSettingsValidation = true;
                    }
                    else if (originalModule is VideoProcessorSource)
                    {
                        var originalVideoProcessorSource = originalModule as VideoProcessorSource;
                        var matchingVideoProcessorSource = matchingModule as VideoProcessorSource;
                        modulesAreIdentical = originalVideoProcessorSource.Settings == matchingVideoProcessorSource.Settings;
                        if (!modulesAreIdentical)
                        {
                            Log.Info($"VideoProcessorSource module #{originalModule.ModuleID} to be destroyed - settings have changed");
                        }
                        if (!modulesAreIdentical
                        || originalVideoProcessorSource.In.ModuleID != matchingVideoProcessorSource.In.ModuleID
                        || originalVideoProcessorSource.Out.ModuleID != matchingVideoProcessorSource.Out.ModuleID)
                        {
                            modulesToDisconnect.Add(originalVideoProcessorSource);
                            Log.Info($"VideoProcessorSource module #{originalModule.ModuleID} to be disconnected - capture or AVProcessor connection has changed");
                        }
                    }
                    else if (originalModule is AudioProcessorSource)
                    {
                        var originalAudioProcessorSource = originalModule as AudioProcessorSource;
                        var matchingAudioProcessorSource = matchingModule as AudioProcessorSource;
                        modulesAreIdentical = originalAudioProcessorSource.Settings == matchingAudioProcessorSource.Settings;
                        if (!modulesAreIdentical)
                        {
                            Log.Info($"AudioProcessorSource module #{originalModule.ModuleID} to be destroyed - settings have changed");
                        }
                        if (!modulesAreIdentical
                        || originalAudioProcessorSource.In.ModuleID != matchingAudioProcessorSource.In.ModuleID
                        || originalAudioProcessorSource.Out.ModuleID != matchingAudioProcessorSource.Out.ModuleID)
                        {
                            modulesToDisconnect.Add(originalAudioProcessorSource);
                            Log.Info($"AudioProcessorSource module #{originalModule.ModuleID} to be disconnected - capture or AVProcessor connection has changed");
                        }
                    }
                    else if (originalModule is AVProcessor)
                    {
                        var originalAVProcessor = originalModule as AVProcessor;
                        var matchingAVProcessor = matchingModule as AVProcessor;
                        modulesAreIdentical = originalAVProcessor.Settings == matchingAVProcessor.Settings;
                        if (!modulesAreIdentical)
                        {
                            Log.Info($"AVProcessor module #{originalModule.ModuleID} to be destroyed - settings have changed");
                        }
                        int originalNumberOfValidInputs = originalAVProcessor.Ins.Where(m => m != null && !(m is EmptyVideoSource)).Count();
                        int modifiedNumberOfValidInputs = matchingAVProcessor.Ins.Where(m => m != null && !(m is EmptyVideoSource)).Count();

                        if ((originalNumberOfValidInputs > 1 || originalAVProcessor.Settings.InputFailSafe) != (modifiedNumberOfValidInputs > 1 || matchingAVProcessor.Settings.InputFailSafe))
                        {
                            // turning failsafe on or off or changing from 1 input to multiple inputs or vice versa will require re-creating the AVP.
                            // Note we don't care about empty input count change, since it won't cause a re-creation. But we still require disconnecting empty inputs.
                            foreach (var input in originalAVProcessor.Ins.Where(m => m == null || m is EmptyVideoSource))
                            {
                                // if we don't do this, we can leak memory in the xmsl SDK in the re-connection between the xmsl source and prior disconnected xmsl sink
                                modulesToDisconnect.Add(input);
                            }
                            modulesAreIdentical = false;
                            Log.Info($"AVProcessor module #{originalAVProcessor.ModuleID} to be destroyed - passing " + $"from {originalNumberOfValidInputs} video input(s) to {modifiedNumberOfValidInputs} video input(s).");
                        }
                    }
                    else if (originalModule is Encoder)
                    {
                        var originalEncoder = originalModule as Encoder;
                        var matchingEncoder = matchingModule as Encoder;
                        modulesAreIdentical = originalEncoder.Settings == matchingEncoder.Settings;
                        if (!modulesAreIdentical)
                        {
                            modulesToDisconnect.UnionWith(originalEncoder.Outs);
                            Log.Info($"Encoder module #{originalModule.ModuleID} to have its downstream modules disconnected and itself " +
                                $"be destroyed - settings have changed");
                        }
                        else if (originalEncoder.In.ModuleID != matchingEncoder.In.ModuleID)
                        {
                            modulesToDisconnect.UnionWith(originalEncoder.Outs);
                            Log.Info($"Encoder module #{originalModule.ModuleID} input has changed from {originalEncoder.In.ModuleID} " +
                                $"to {matchingEncoder.In.ModuleID} - downstream modules to be disconnected");
                        }
                    }
                    else if (originalModule.GetType() == typeof(Streamer<MPEG2TSSettings>))
                    {
                        modulesAreIdentical = ((Streamer<MPEG2TSSettings>)originalModule).Settings == ((Streamer<MPEG2TSSettings>)matchingModule).Settings
                                && IsStreamerOrRecorderAVSettingCompatibleWithCurrentInputSignals(matchingModule, true)
                                && !ethernetInterfaceChanged;
                        usesModuleSettingsValidation = true;
                        usesModuleSettingsAndAVLinkValidation = true;
                    }
                    else if (originalModule.GetType() == typeof(Streamer<SRTSettings>))
                    {
                        modulesAreIdentical = ((Streamer<SRTSettings>)originalModule).Settings == ((Streamer<SRTSettings>)matchingModule).Settings
                            && IsStreamerOrRecorderAVSettingCompatibleWithCurrentInputSignals(matchingModule, true)
                            && !ethernetInterfaceChanged;

                        var originalStreamer = originalModule as Streamer<SRTSettings>;
                        if (modulesAreIdentical)
                        {
                            // Do extra check to restart SRT Listener module if IP address for connected device has changed.
                            SrtProtocolType connectionMode = originalStreamer.Settings.SrtMode;
                            if (connectionMode == SrtProtocolType.Caller || connectionMode == SrtProtocolType.Rendezvous)
                            {
                                string hostName = GetUnicastHostNameFromSrtSettings(originalStreamer);
                                lock (ipInfoByHostNameLock)
                                {
                                    if (!string.IsNullOrWhiteSpace(hostName) && ipInfoByHostName.TryGetValue(hostName, out var info) && info.IPRecentlyChanged)
                                    {
                                        modulesAreIdentical = false;
                                    }
                                }
                            } 
                        }
                        usesModuleSettingsValidation = true;
                        usesModuleSettingsAndAVLinkValidation = true;
                    }
                    else if (originalModule.GetType() == typeof(Streamer<RTMPSettings>))
                    {
                        modulesAreIdentical = ((Streamer<RTMPSettings>)originalModule).Settings == ((Streamer<RTMPSettings>)matchingModule).Settings
                            && IsStreamerOrRecorderAVSettingCompatibleWithCurrentInputSignals(matchingModule, true)
                            && !ethernetInterfaceChanged;
                        if (modulesAreIdentical)
                        {
                            var rtmpPushLocation = ((Streamer<RTMPSettings>)originalModule).Settings.PushLocation;
                            if (!string.IsNullOrEmpty(rtmpPushLocation) && modifiedStreamCredentials != null && modifiedStreamCredentials.ContainsKey(rtmpPushLocation))
                            {
                                var origCredential = streamCredentials.RetrieveCredentials(((Streamer<RTMPSettings>)originalModule).Settings.PushLocation);
                                var newCredential = modifiedStreamCredentials[rtmpPushLocation];
                                modulesAreIdentical = origCredential == newCredential;
                            }
                        }
                        usesModuleSettingsValidation = true;
                        usesModuleSettingsAndAVLinkValidation = true;
                    }
                    else if (originalModule.GetType() == typeof(Streamer<RTPSettings>))
                    {
                        modulesAreIdentical = ((Streamer<RTPSettings>)originalModule).Settings == ((Streamer<RTPSettings>)matchingModule).Settings
                            && IsStreamerOrRecorderAVSettingCompatibleWithCurrentInputSignals(matchingModule, true)
                            && !ethernetInterfaceChanged;
                        usesModuleSettingsValidation = true;
                        usesModuleSettingsAndAVLinkValidation = true;
                    }
                    else if (originalModule.GetType() == typeof(Streamer<RTSPSettings>))
                    {
                        modulesAreIdentical = ((Streamer<RTSPSettings>)originalModule).Settings == ((Streamer<RTSPSettings>)matchingModule).Settings
                            && IsStreamerOrRecorderAVSettingCompatibleWithCurrentInputSignals(matchingModule, true)
                            && !ethernetInterfaceChanged;
                        if (modulesAreIdentical)
                        {
                            var rtspPathSuffix = ((Streamer<RTSPSettings>)originalModule).Settings.PathSuffix;
                            if (!string.IsNullOrEmpty(rtspPathSuffix) && modifiedStreamCredentials != null && modifiedStreamCredentials.ContainsKey(rtspPathSuffix))
                            {
                                var origCredential = streamCredentials.RetrieveCredentials(((Streamer<RTSPSettings>)originalModule).Settings.PathSuffix);
                                var newCredential = modifiedStreamCredentials[rtspPathSuffix];
                                modulesAreIdentical = origCredential == newCredential;
                            }
                        }
                        usesModuleSettingsValidation = true;
                        usesModuleSettingsAndAVLinkValidation = true;
                    }
                    else if (originalModule.GetType() == typeof(Streamer<HLSSettings>))
                    {
                        modulesAreIdentical = ((Streamer<HLSSettings>)originalModule).Settings == ((Streamer<HLSSettings>)matchingModule).Settings
                            && IsStreamerOrRecorderAVSettingCompatibleWithCurrentInputSignals(matchingModule, true)
                            && !ethernetInterfaceChanged;
                        usesModuleSettingsValidation = true;
                        usesModuleSettingsAndAVLinkValidation = true;
                    }
                    else if (originalModule.GetType() == typeof(QUALETRO.Types.Recorder))
                    {
                        modulesAreIdentical = false;
                        RecorderSettings oldSettings = ((QUALETRO.Types.Recorder)originalModule).Settings;
                        RecorderSettings newSettings = ((QUALETRO.Types.Recorder)matchingModule).Settings;

                        if (disableRecording || !isRecordingSupported)
                        {
                            newSettings.IsRecordingScheduled = false;
                            newSettings.UserAction = UserAction.Stop;
                            Log.Info($"Recording settings ignored for module {matchingModule.ModuleID}. Recording not {(isRecordingSupported ? "supported" : "allowed")}");
                        }

                        if (newSettings.IsRecordingScheduled)
                        {
                            CultureInfo.CurrentCulture.ClearCachedData();
                            var startTime = DateTime.SpecifyKind(newSettings.StartRecordingTime, DateTimeKind.Local).ToUniversalTime();
                            var stopTime = DateTime.SpecifyKind(newSettings.StopRecordingTime, DateTimeKind.Local).ToUniversalTime();

                            if (startTime >= stopTime)
                            {
                                Log.Debug("[PipelineController/MatchPipelineModules](FAIL) Start time (" + startTime.ToString("yyyy-MM-dd HH:mm:ss") + ") is after stop time (" + stopTime.ToString("yyyy-MM-dd HH:mm:ss") + "). Stopping scheduled recording " + $"for {matchingModule.ModuleID}.");
                                newSettings.UserAction = UserAction.Stop;
                                newSettings.IsRecordingScheduled = false;
                            }
                            else
                            {
                                startTime = startTime - TimeSpan.FromSeconds(5);
                                DateTime currentTime = DateTime.UtcNow;

                                if (startTime > currentTime)
                                {
                                    Log.Debug("[PipelineController/MatchPipelineModules] Current time (" + currentTime.ToString("yyyy-MM-dd HH:mm:ss") + ") is before start time (" + startTime.ToString("yyyy-MM-dd HH:mm:ss") + "). Stopping recording and wait for " + $"scheduled recording for recorder {matchingModule.ModuleID}.");
                                    newSettings.UserAction = UserAction.Stop;
                                }
                                else if (startTime < currentTime && stopTime > currentTime)
                                {
                                    Log.Debug("[PipelineController/MatchPipelineModules] Current time (" + currentTime.ToString("yyyy-MM-dd HH:mm:ss") + ") is between start time(" + startTime.ToString("yyyy-MM-dd HH:mm:ss") + ") and stop time(" + stopTime.ToString("yyyy-MM-dd HH:mm:ss") + "). Starting scheduled recording " + $"for recorder {matchingModule.ModuleID}.");
                                    newSettings.UserAction = UserAction.Start;
                                }
                                else if (stopTime < currentTime)
                                {
                                    Log.Debug("[PipelineController/MatchPipelineModules] Current time (" + currentTime.ToString("yyyy-MM-dd HH:mm:ss") + ") is after Stop time(" + stopTime.ToString("yyyy-MM-dd HH:mm:ss") + "). Stopping scheduled recording for " + $"recorder {matchingModule.ModuleID}.");
                                    newSettings.UserAction = UserAction.Stop;
                                    newSettings.IsRecordingScheduled = false;
                                }
                            }
                        }

                        modulesAreIdentical = oldSettings.UserAction == newSettings.UserAction
                            && oldSettings.FileNamePrefix == newSettings.FileNamePrefix
                            && oldSettings.FileFormat == newSettings.FileFormat
                            && oldSettings.Fmp4Requested == newSettings.Fmp4Requested
                            && oldSettings.LimitFileDuration == newSettings.LimitFileDuration
                            && oldSettings.RecordingPath == newSettings.RecordingPath
                            && oldSettings.IsRecordingScheduled == newSettings.IsRecordingScheduled;

                        if (modulesAreIdentical)
                        {
                            modulesAreIdentical = IsStreamerOrRecorderAVSettingCompatibleWithCurrentInputSignals(matchingModule, true);
                        }

                        if (modulesAreIdentical && newSettings.LimitFileDuration)
                        {
                            modulesAreIdentical = oldSettings.MaxFileDuration == newSettings.MaxFileDuration;
                            if (!modulesAreIdentical)
                            {
                                Log.Debug("[PipelineController/MatchPipelineModules] Difference in recording settings detected for " + $"recorder {matchingModule.ModuleID}.");
                            }
                        }
                        usesModuleSettingsValidation = true;
                        usesModuleSettingsAndAVLinkValidation = true;
                    }
                    else if (IsADecoderPathModule(originalModule))
                    {
                        // Settings (and port) only: the net clients are linked to their outputs again after every apply.
                        modulesAreIdentical = originalModule.Equals(matchingModule);
                    }

                    bool modulesAreRemovedAndRecreated = false;

                    if (!modulesAreIdentical)
                    {
                        modulesToRemove.Add(originalModule);
                        modulesToAdd.Add(matchingModule);
                        modulesAreRemovedAndRecreated = true;
                    }

                    if (!modulesAreRemovedAndRecreated && usesModuleSettingsAndAVLinkValidation)
                    {
                        GetStreamSettingsFromEncoderAndUp(matchingModule as IInModule, out PixelFormat encoderPixelFormat, out Size encoderFrameSize, out FrameRate encoderFrameRate);
                        if (xmslInstanceDataByModuleID.TryGetValue(originalModule.ModuleID, out var xmslInstanceData))
                        {
                            if (matchingModule is Streamer<HLSSettings> eligibleHlsModule)
                            {
                                if (eligibleHlsModule.Settings.LadderLevelSettings.IsEnabled
                                    && (originalModule as IInModule).In as Encoder != null)
                                {
                                    Size inputsFrameSize = xmslInstanceData.FrameSize;
                                    Size encoderOutputSize;
                                    if (eligibleHlsModule.Settings.UseAutoLadderConfiguration)
                                    {
                                        if (eligibleHlsModule.Settings.LadderLevelSettings.LadderIndex > 0)
                                        {
                                            var ladderLevel = HLSLadderLevelsHelper.GetLadderLevel(
                                                eligibleHlsModule.Settings.LadderLevelSettings.LadderIndex,
                                                eligibleHlsModule.Settings.LadderLevelSettings.LadderCount,
                                                new Size { Width = encoderFrameSize.Width, Height = encoderFrameSize.Height },
                                                eligibleHlsModule.Settings.LadderLevelSettings.VideoBitRate, false);
                                            encoderOutputSize = ladderLevel.LadderVideoSize;
                                        }
                                        else
                                        {
                                            encoderOutputSize = encoderFrameSize;
                                        }
                                    }
                                    else
                                    {
                                        encoderOutputSize = eligibleHlsModule.Settings.LadderLevelSettings.LadderVideoSize;
                                        inputsFrameSize = xmslInstanceData.FrameSize;
                                    }
                                    if (xmslInstanceData.PixelFormat != encoderPixelFormat || inputsFrameSize != encoderOutputSize)
                                    {
                                        modulesToRemove.Add(originalModule);
                                        modulesToAdd.Add(matchingModule);
                                        modulesAreRemovedAndRecreated = true;
                                        Log.Info($"{originalModule.GetType().Name} module #{originalModule.ModuleID} to be re-created - upstream " + $"pixel format or frame size has changed");
                                    }
                                }
                            }
                            else if (xmslInstanceData.PixelFormat != encoderPixelFormat
                                || xmslInstanceData.FrameSize != encoderFrameSize)
                            {
                                modulesToRemove.Add(originalModule);
                                modulesToAdd.Add(matchingModule);
                                modulesAreRemovedAndRecreated = true;
                                Log.Info($"{originalModule.GetType().Name} module #{originalModule.ModuleID} to be re-created - upstream " + $"pixel format or frame size has changed");
                            }
                        }
                    }
                    if (!modulesAreRemovedAndRecreated && usesModuleSettingsValidation)
                    {
                        var originaleModuleAsInput = (IInModule)originalModule;
                        var matchingModuleAsInput = (IInModule)matchingModule;
                        if (originaleModuleAsInput.In.ModuleID != matchingModuleAsInput.In.ModuleID)
                        {
                            modulesToDisconnect.Add(originalModule);
                            Log.Info($"{originalModule.GetType().Name} module #{originalModule.ModuleID} to be "
                                + $"disconnected - input has changed from #{originaleModuleAsInput.In.ModuleID} to #{matchingModuleAsInput.In.ModuleID}");
                        }
                    }
                }

                if (matchingModule == null)
                {
                    modulesToRemove.Add(originalModule);
                    Log.Info($"{originalModule.GetType().Name} module #{originalModule.ModuleID} to be removed - no match found in the modified pipeline");
                    if (originalModule is VideoProcessorSource || originalModule is AudioProcessorSource)
                    {
                        Log.Info($"{originalModule.GetType().Name} module #{originalModule.ModuleID} to be disconnected before destruction");
                        modulesToDisconnect.Add(originalModule);
                    }
                }
            }
            foreach (var unmatchedModuleInModifiedPipeline in new List<IModule>(modifiedPipeline.Modules.Where(m => !modifiedModuleIDsMatchedOrHandled.Contains(m.ModuleID))))
            {
                Log.Info($"{unmatchedModuleInModifiedPipeline.GetType().Name} module #{unmatchedModuleInModifiedPipeline.ModuleID} to be added - no match found in the original pipeline");
                modulesToAdd.Add(unmatchedModuleInModifiedPipeline);
            }
        }
    }
}
