/*
 * Answers questions about the module graph and tears modules down, both natively and in the
 * pipeline model. The queries walk the graph in two directions. Upstream they follow In/Ins links
 * recursively, and downstream they use GetDownstreamTerminalModules, to decide whether any
 * streamer or recorder is started and whether a recorder receives live or fail-safe input.
 * Teardown runs DestroyModules, then DestroyModule (disconnect, drop from
 * currentFunctionalPipeline), then DestroyXMSLModule, which frees the native handle and every
 * lookup keyed by that handle or module ID. A background loop reapplies multiview-cycle local
 * preview under pipelineChangeAsyncLock, and AnalyzeRecoderChanges schedules recorders for
 * recreation when their network-share credentials change.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using QUALETRO;
using QUALETRO.Device.Remoting.Types;
using QUALETRO.Types;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        /// <summary>
        /// Returns true at the first downstream terminal module whose Settings.UserAction is Start,
        /// when that module is a Streamer of one of the listed settings types or a Recorder; all
        /// other module types are ignored, and an empty list gives false.
        /// </summary>
        private bool IsDownstreamAnyStreamerOrRecorderActive(QUALETRO.Types.AVProcessor processor)
        {
            List<QUALETRO.Types.IModule> downstreamModules = new List<QUALETRO.Types.IModule>();
            // The list starts empty and is examined only after GetDownstreamTerminalModules has
            // run on processor.
            GetDownstreamTerminalModules(processor, downstreamModules);
            bool downstreamTerminatorsEnabled = false;
            foreach (QUALETRO.Types.IModule downstreamModule in downstreamModules)
            {
                // These checks compare exact closed generic types, so a Streamer built with a
                // settings type not listed in this chain never counts as started.
                if (downstreamModule is QUALETRO.Types.Streamer<QUALETRO.Types.RTSPSettings>)
                {
                    if (((QUALETRO.Types.Streamer<QUALETRO.Types.RTSPSettings>)downstreamModule).Settings.UserAction == QUALETRO.Types.UserAction.Start)
                    {
                        downstreamTerminatorsEnabled = true;
                    }
                }
                else if (downstreamModule is QUALETRO.Types.Streamer<QUALETRO.Types.MPEG2TSSettings>)
                {
                    if (((QUALETRO.Types.Streamer<QUALETRO.Types.MPEG2TSSettings>)downstreamModule).Settings.UserAction == QUALETRO.Types.UserAction.Start)
                    {
                        downstreamTerminatorsEnabled = true;
                    }
                }
                else if (downstreamModule is QUALETRO.Types.Streamer<QUALETRO.Types.SRTSettings>)
                {
                    if (((QUALETRO.Types.Streamer<QUALETRO.Types.SRTSettings>)downstreamModule).Settings.UserAction == QUALETRO.Types.UserAction.Start)
                    {
                        downstreamTerminatorsEnabled = true;
                    }
                }
                else if (downstreamModule is QUALETRO.Types.Streamer<QUALETRO.Types.RTMPSettings>)
                {
                    if (((QUALETRO.Types.Streamer<QUALETRO.Types.RTMPSettings>)downstreamModule).Settings.UserAction == QUALETRO.Types.UserAction.Start)
                    {
                        downstreamTerminatorsEnabled = true;
                    }
                }
                else if (downstreamModule is QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings>)
                {
                    if (((QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings>)downstreamModule).Settings.UserAction == QUALETRO.Types.UserAction.Start)
                    {
                        downstreamTerminatorsEnabled = true;
                    }
                }
                else if (downstreamModule is QUALETRO.Types.Streamer<QUALETRO.Types.RTPSettings>)
                {
                    if (((QUALETRO.Types.Streamer<QUALETRO.Types.RTPSettings>)downstreamModule).Settings.UserAction == QUALETRO.Types.UserAction.Start)
                    {
                        downstreamTerminatorsEnabled = true;
                    }
                }
                else if (downstreamModule is QUALETRO.Types.Streamer<QUALETRO.Types.RTSPSettings>)
                {
                    if (((QUALETRO.Types.Streamer<QUALETRO.Types.RTSPSettings>)downstreamModule).Settings.UserAction == QUALETRO.Types.UserAction.Start)
                    {
                        downstreamTerminatorsEnabled = true;
                    }
                }
                else if (downstreamModule is QUALETRO.Types.Recorder recorder)
                {
                    if (recorder.Settings.UserAction == QUALETRO.Types.UserAction.Start)
                    {
                        downstreamTerminatorsEnabled = true;
                    }
                }
                // The flag is never reset once set, so the scan stops at the first started
                // terminator.
                if (downstreamTerminatorsEnabled) { break; }
            }

            return downstreamTerminatorsEnabled;
        }

        /// <summary>
        /// Depth-first search upstream for the first module whose runtime type equals moduleType
        /// exactly; subclasses do not match, and the starting module itself is never tested. A
        /// single-input module follows its In chain, and a multi-input module tries each non-null
        /// input in order, fully searching that input's ancestry before the next one. The result is
        /// null if nothing matches or the module implements neither input interface.
        /// </summary>
        private QUALETRO.Types.IModule GetUpstreamModuleOfType(QUALETRO.Types.IModule module, Type moduleType)
        {
            if (module is QUALETRO.Types.IInModule inModule)
            {
                if (inModule.In?.GetType() == moduleType)
                {
                    return inModule.In;
                }
                else if (inModule.In != null)
                {
                    return GetUpstreamModuleOfType(inModule.In, moduleType);
                }
            }
            else if (module is QUALETRO.Types.IInModules inModules && inModules.Ins != null)
            {
                foreach (QUALETRO.Types.IModule inMod in inModules.Ins)
                {
                    if (inMod != null)
                    {
                        if (inMod.GetType() == moduleType)
                        {
                            return inMod;
                        }
                        QUALETRO.Types.IModule upstream = GetUpstreamModuleOfType(inMod, moduleType);
                        if (upstream != null) { return upstream; }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Refills both lists with the port indices whose signal info shows audio or video. Either
        /// list may be null to skip that kind, and both are cleared first so callers can reuse
        /// them.
        /// </summary>
        private void GetInputsWithSignal(List<int> audioPortIndices, List<int> videoPortIndices)
        {
            audioPortIndices?.Clear();
            videoPortIndices?.Clear();
            // The whole scan of inputSignalInfoByPortIndex runs while inputSignalInfoAsyncLock is
            // held synchronously.
            using (inputSignalInfoAsyncLock.Lock())
            {
                // Keys are probed as 0 to Count-1. For example, with entries for ports 0, 1 and 3,
                // Count is 3, so ports 0, 1 and 2 are probed; 2 is missing and port 3 is not
                // reached.
                for (int inputIndex = 0; inputIndex < inputSignalInfoByPortIndex.Count; inputIndex++)
                {
                    if (inputSignalInfoByPortIndex.TryGetValue(inputIndex, out InputSignalInfo info))
                    {
                        if (info.IsAudioPresent) { audioPortIndices?.Add(inputIndex); }
                        if (info.IsVideoPresent) { videoPortIndices?.Add(inputIndex); }
                    }
                }
            }
        }

        /// <summary>
        /// True when any active capture feeds the recorder. Otherwise it falls back to fail-safe
        /// settings: the audio fail-safe of the first upstream enabled AudioCapture, or the
        /// InputFailSafe of the upstream AVProcessor when enabled video captures exist.
        /// </summary>
        private bool IsRecorderFedAtInput(QUALETRO.Types.Recorder recorder)
        {
            // Make sure we are even fed input to ingest in a pair of capture modules
            List<QUALETRO.Types.IModule> audioInputs = new List<QUALETRO.Types.IModule>();
            List<QUALETRO.Types.VideoCapture> videoCaptures = new List<QUALETRO.Types.VideoCapture>();
            GetUpstreamActiveCaptures(recorder, audioInputs, videoCaptures);
            // Despite its name, audioEnabled counts active audio inputs and video captures
            // together, so a single active video capture makes the recorder count as fed.
            bool audioEnabled = (audioInputs.Count + videoCaptures.Count) > 0;

            if (!audioEnabled)
            {
                bool audioFailSafeEnabled = false;
                bool videoFailSafeEnabled = false;

                // From here the same two lists are reused, now for enabled rather than active
                // captures.
                GetUpstreamEnabledCaptures(recorder, audioInputs, videoCaptures);

                // Only the first AudioCapture found decides audio fail-safe; other audio input
                // module types cannot enable it.
                if (audioInputs.Find(m => m is QUALETRO.Types.AudioCapture) is QUALETRO.Types.AudioCapture audioInput)
                {
                    audioFailSafeEnabled = audioInput.Settings.FailSafeAudioEnabled;
                }
                if (videoCaptures.Count > 0)
                {
                    // Video fail-safe needs an AVProcessor somewhere upstream of the recorder. The
                    // enabled captures upstream of that processor are gathered again before its
                    // InputFailSafe flag is consulted.
                    if (GetUpstreamModuleOfType(recorder, typeof(QUALETRO.Types.AVProcessor)) is QUALETRO.Types.AVProcessor processor)
                    {
                        GetUpstreamEnabledCaptures(processor, audioInputs, videoCaptures);
                        videoFailSafeEnabled |= videoCaptures.Count > 0 && processor.Settings.InputFailSafe;
                    }
                }

                // Example: there are no active captures, the AudioCapture has FailSafeAudioEnabled
                // false, and the AVProcessor has InputFailSafe true with one enabled video capture
                // behind it; audioFailSafeEnabled is false, videoFailSafeEnabled is true, so the
                // method returns true.
                audioEnabled = audioFailSafeEnabled || videoFailSafeEnabled;
            }

            return audioEnabled;
        }

        /// <summary>
        /// Frees only the native side of each module: pipeline connections and
        /// currentFunctionalPipeline are left as they are, and each per-module Result is discarded.
        /// </summary>
        private void DestroyXMSLModules(IEnumerable<QUALETRO.Types.IModule> modules)
        {
            foreach (QUALETRO.Types.IModule module in modules)
            {
                DestroyXMSLModule(module);
            }
        }

        /// <summary>
        /// Waits up to 15 seconds for drive information. On failure the path is stored with a null
        /// value, so callers can tell a path that was tried from one never queried. Dictionary.Add
        /// throws if the path is already a key.
        /// </summary>
        private void GetDriveInfoUsingExternalProcess(Dictionary<string, DriveUtils.DriveInformation> driveInfoByPaths, string localRecordingPath)
        {
            if (DriveUtils.GetDriveInfo(localRecordingPath, out DriveUtils.DriveInformation driveInfo, TimeSpan.FromSeconds(15)))
            {
                driveInfoByPaths.Add(localRecordingPath, driveInfo);
            }
            else
            {
                driveInfoByPaths.Add(localRecordingPath, null);
            }
        }


        /// <summary>
        /// Starts a thread named PipeCtl/LocPrev running an async delegate. That delegate runs on
        /// the new thread only until its first await; later iterations resume wherever the awaited
        /// tasks continue.
        /// </summary>
        private void StartLocalPreviewThread(CancellationToken cancelToken)
        {
            new Thread(
              async delegate ()
              {
                  try
                  {
                      Log.Debug("[PipelineController/LocalPreview] Starting...");
                      // The loop ends only through the cancellation exception. Each pass takes
                      // pipelineChangeAsyncLock, so post-apply preview processing never overlaps
                      // other work done under that lock.
                      while (true)
                      {
                          cancelToken.ThrowIfCancellationRequested();
                          using (await pipelineChangeAsyncLock.LockAsync())
                          {
                              if (localPreviewPassedToApply != null)
                              {
                                  try
                                  {
                                      cancelToken.ThrowIfCancellationRequested();

                                      // Processing happens only when the applied preview is
                                      // enabled and in MultiviewCycle mode; any other mode just
                                      // waits for the next pass.
                                      if (localPreviewPassedToApply.PreviewMode == EncoderLocalPreview.Mode.MultiviewCycle &&
                                          localPreviewPassedToApply.IsEnabled)
                                      {
                                          PerformLocalPreviewPostApplyProcessing(localPreviewPassedToApply, pipelinePassedToApply);
                                      }
                                  }
                                  catch (InvalidOperationException e)
                                  {
                                      Log.Debug("[PipelineController/LocalPreview](EXCEPTION).", e);
                                  }
                              }
                          }

                          // After cancellation the delay is skipped, so the next pass throws at
                          // once and the loop ends without a final wait.
                          if (!cancelToken.IsCancellationRequested)
                          {
                              // Cycle mode waits for its configured CycleDuration between passes;
                              // every other case polls once per second.
                              if (localPreviewPassedToApply != null &&
                                  localPreviewPassedToApply.PreviewMode == EncoderLocalPreview.Mode.MultiviewCycle)
                              {
                                  // Use the configured cycle rate
                                  await Task.Delay(localPreviewPassedToApply.CycleDuration);
                              }
                              else
                              {
                                  await Task.Delay(1000);
                              }
                          }
                      }
                  }
                  catch (System.OperationCanceledException)
                  {
                      return;
                  }
                  finally
                  {
                      Log.Debug("[PipelineController/LocalPreview] Task exiting...");
                  }
              })
            { Name = "PipeCtl/LocPrev" }.Start();
        }

        /// <summary>
        /// Returns the results of network-share validation. When a credentials map is given, each
        /// entry with a non-empty user name is validated. After a successful validation, every
        /// recorder whose share token appears among the tokens with changed credentials is
        /// scheduled for removal and re-adding. Without a map, and for non-local changes, each
        /// recorder being added with a network recording path is validated with null credentials.
        /// </summary>
        private QUALETRO.Types.AggregateResult AnalyzeRecoderChanges(
            Pipeline originalPipeline, Pipeline modifiedPipeline,
            Dictionary<Guid, IModule> originalModuleByModifiedModuleID,
            HashSet<IModule> modulesToRemove, HashSet<IModule> modulesToAdd, HashSet<IModule> modulesToDisconnect,
            Dictionary<string, QUALETRO.Types.Credentials> networkShareCredentials,
            bool localChanges
          )
        {
            List<QUALETRO.Types.Result> rs = new List<QUALETRO.Types.Result>();
            if (networkShareCredentials != null)
            {
                foreach (KeyValuePair<string, QUALETRO.Types.Credentials> cpPair in networkShareCredentials)
                {
                    // An entry with null credentials or an empty user name produces no result and
                    // triggers no recreation.
                    if (!String.IsNullOrEmpty(cpPair.Value?.UserName))
                    {
                        QUALETRO.Types.Result mountRes = new QUALETRO.Types.Result(recorderNetworkShare.Validate(cpPair.Key, cpPair.Value));
                        rs.Add(mountRes);
                        if (mountRes.IsSuccess)
                        {
                            int[] affectedTokens =
                                recorderNetworkShare.GetTokenOfNetworkShareIfCredentialsChanged(cpPair.Key, cpPair.Value).ToArray();

                            foreach (int token in affectedTokens)
                            {
                                // recoderIdsNetworkShareToken maps recorder module IDs to mount
                                // tokens, so several recorders that share one mount are all caught
                                // by the same token.
                                foreach (KeyValuePair<Guid, int> idPair in recoderIdsNetworkShareToken)
                                {
                                    if (idPair.Value == token)     // this id has this token
                                    {
                                        // Recorders already scheduled for removal are skipped. A
                                        // recorder is recreated only if its ID exists in both
                                        // pipelines, so one deleted in the modified pipeline is
                                        // never re-added here.
                                        if (modulesToRemove.FirstOrDefault(m => m.ModuleID == idPair.Key) == null)
                                        {
                                            QUALETRO.Types.IModule originalModule
                                                = originalPipeline.Modules.FirstOrDefault(m => m.ModuleID == idPair.Key);
                                            QUALETRO.Types.IModule modifiedModule
                                                = modifiedPipeline.Modules.FirstOrDefault(m => m.ModuleID == idPair.Key);
                                            if (originalModule != null && modifiedModule != null)
                                            {
                                                modulesToRemove.Add(originalModule);
                                                modulesToAdd.Add(modifiedModule);
                                                // this will cause the corresponding recorders to be destroyed and recreated
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            else if (!localChanges)    // checking network shares for initial config
            {
                foreach (QUALETRO.Types.IModule module in modulesToAdd.Where(m => m is QUALETRO.Types.Recorder))
                {
                    QUALETRO.Types.Recorder recorder = (QUALETRO.Types.Recorder)module;

                    if (RecorderNetworkShare.IsNetworkRecordingPath(recorder.Settings.RecordingPath))
                    {
                        QUALETRO.Types.Result msgMountRes =
                            recorderNetworkShare.Validate(recorder.Settings.RecordingPath, null);
                        rs.Add(new QUALETRO.Types.Result(msgMountRes));
                    }
                }
            }
            // With no credentials to check, the aggregate is built from an empty list.
            return new QUALETRO.Types.AggregateResult(rs);
        }

        /// <summary>
        /// Every module is destroyed even after an earlier failure. On full success the per-module
        /// results collapse into one Success; otherwise all of them are returned so the failures
        /// can be inspected.
        /// </summary>
        private QUALETRO.Types.AggregateResult DestroyModules(IEnumerable<IModule> modules)
        {
            var results = new List<QUALETRO.Types.Result>();
            foreach (IModule module in modules)
            {
                results.Add(DestroyModule(module));
            }
            if (QUALETRO.Types.AggregateResult.AreAllSuccess(results))
            {
                return new QUALETRO.Types.AggregateResult(QUALETRO.Types.ResultValue.Success, "DestroyModules");
            }
            return new QUALETRO.Types.AggregateResult(results);
        }

        /// <summary>
        /// Order matters: the module is disconnected and dropped from currentFunctionalPipeline
        /// before its native instance is destroyed, and the native result alone becomes the return
        /// value.
        /// </summary>
        private QUALETRO.Types.Result DestroyModule(IModule module)
        {
            DisconnectPipelineModule(module);
            currentFunctionalPipeline.Modules.Remove(module);
            var destroyResult = DestroyXMSLModule(module);
            return destroyResult;
        }

        /// <summary>
        /// The initial Success result is replaced on each branch below, except for an AVProcessor
        /// that failed native destruction and has no fail-safe entry, where it stays as set here.
        /// </summary>
        private QUALETRO.Types.Result DestroyXMSLModule(IModule module)
        {
            QUALETRO.Types.Result destroyResult = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.Success, "DestroyXMSLModule");

            // With no native instance on record, nothing is released and SuccessNoChange is
            // returned with a warning.
            if (xmslInstanceDataByModuleID.TryGetValue(module.ModuleID, out XmslModuleData instance))
            {
                // The periodic snapshot bound to this handle is disposed and forgotten before the
                // native module goes away.
                if (periodicSnapshotByModuleHandle.TryGetValue(instance.Handle, out PeriodicSnapshot snapshot))
                {
                    snapshot.Dispose();
                    periodicSnapshotByModuleHandle.Remove(instance.Handle);
                }

                var moduleTypeName = GetXMSLModuleTypeFromPipelineModule(module.GetType());
                var lowLevelCode =
                  NativeMethods.Xmsl_DestroyModule(instance.Handle);
                // On a normal destroy, recorders get an extra debug marker, and the success
                // message names the module type and handle.
                if (lowLevelCode == LowLevelReturnCode.Ok)
                {
                    var successMsg =
                        String.Format("Destroyed {0} module {1}", moduleTypeName, instance.Handle);
                    if (module is QUALETRO.Types.Recorder)
                    {
                        Log.Debug($"[Recorder] !!!!!!!!!!!!!D E S T R O Y !!!!!!!!!!!!!!!!!!!!!!!!\n\t{successMsg} {module.ModuleID}");
                    }
                    Log.Info(successMsg);
                    destroyResult = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.Success, "DestroyXMSLModule", successMsg);
                }
                else
                {
                    // When an AVProcessor's own destroy fails, its fail-safe instance, stored
                    // under the processor's module ID, is destroyed instead; success there makes
                    // the overall result Success.
                    if (module is QUALETRO.Types.AVProcessor)
                    {
                        // The AVProcessor used for video auto fall back will be referenced
                        // with this module's ID
                        if (xmslFailSafeByAVProcessorID.TryGetValue(module.ModuleID, out XmslModuleData failsafe))
                        {
                            if (NativeMethods.Xmsl_DestroyModule(failsafe.Handle) == LowLevelReturnCode.Ok)
                            {
                                var successMsg =
                                    String.Format("Destroyed fail safe of AVProcessor module {0}", module.ModuleID);
                                Log.Info(successMsg);
                                destroyResult = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.Success, "DestroyXMSLModule", successMsg);
                            }
                            else
                            {
                                var errorMsg =
                                    String.Format(
                                      "Xmsl_DestroyModule() of the fail safe of AVProcessor module {0} failed with return code {1}",
                                      instance.Handle, lowLevelCode);
                                Log.Error(errorMsg);
                                destroyResult = new QUALETRO.Types.LowLevelResult(lowLevelCode, "DestroyXMSLModule", errorMsg);
                            }
                        }
                    }
                    else if (Types.Pipeline.IsACaptureModule(module) &&
                       lowLevelCode == LowLevelReturnCode.FailModuleInvalid)
                    {
                        var errorMsg = $"Xmsl_DestroyModule() of the {moduleTypeName} module {instance.Handle} failed because the module handle is not valid - assuming signal loss caused premature destruction.";
                        Log.Debug(errorMsg);
                        if (module is QUALETRO.Types.Recorder)
                        {
                            Log.Debug($"[Recorder] \n\t{errorMsg}");
                        }
                        destroyResult = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.OperationInvalid, "DestroyXMSLModule", errorMsg);
                    }
                    else
                    {
                        var errorMsg =
                            String.Format("Xmsl_DestroyModule() of the {0} module {1} failed with return code {2}",
                               moduleTypeName, instance.Handle, lowLevelCode);
                        if (module is QUALETRO.Types.Recorder)
                        {
                            Log.Debug($"[Recorder] \n\t{errorMsg}");
                        }
                        Log.Error(errorMsg);
                        destroyResult = new QUALETRO.Types.LowLevelResult(lowLevelCode, "DestroyXMSLModule", errorMsg);
                    }
                }

                // Destroy also improved LocalPreview related cache
                LocalPreview_UpdateCacheWithModuleDestruction(instance.Handle);

                // Remove lookups to this module
                xmslInstanceDataByModuleID.Remove(module.ModuleID);
                // This cleanup runs whatever the native destroy returned. Walking backwards lets
                // RemoveAt drop each connection whose source or destination is this handle without
                // skipping the entry that slides into its place.
                for (int i = xmslConnections.Count - 1; i >= 0; i--)
                {
                    XConnectionData data = xmslConnections[i];
                    if (data.SourceHandle == instance.Handle ||
                        data.DestinationHandle == instance.Handle)
                    {
                        xmslConnections.RemoveAt(i);
                    }
                }
                // A recorder with a mount token has its share unmounted and the token mapping
                // removed, even when native destruction failed.
                if (module is QUALETRO.Types.Recorder)
                {
                    int t = 0;
                    if (recoderIdsNetworkShareToken.TryGetValue(module.ModuleID, out t))
                    {
                        if (module is QUALETRO.Types.Recorder)
                        {
                            Log.Debug($"[Recorder] \t\n++++++++++++++U N M O U N T +++++++++++++++++++++++++++++++\n\tRequest Unmount with token= {t}");
                        }
                        recorderNetworkShare.Unmount(t);
                        recoderIdsNetworkShareToken.Remove(module.ModuleID);
                    }
                }
            }
            else
            {
                var warnMsg =
                    String.Format("No entry found for {0} #{1} - unable to retrieve XMSL handle - nothing to destroy",
                      module.GetType().Name, module.ModuleID);
                Log.Warn(warnMsg);
                destroyResult = new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.SuccessNoChange, "DestroyXMSLModule", warnMsg);
            }

            return destroyResult;
        }

        /// <summary>
        /// Only audio and video processor sources are disconnected. Any other module adds a
        /// PipelineRuleViolationFailure and is skipped, while the remaining modules are still
        /// processed.
        /// </summary>
        private QUALETRO.Types.AggregateResult DisconnectProcessorSources(IEnumerable<IModule> modules)
        {
            List<QUALETRO.Types.Result> results = new List<QUALETRO.Types.Result>();
            foreach (var module in modules)
            {
                if (module is QUALETRO.Types.AudioProcessorSource || module is QUALETRO.Types.VideoProcessorSource)
                {
                    // Each source's aggregate is flattened into this list, so a failure inside one
                    // source surfaces as an individual result.
                    results.AddRange(DisconnectProcessorSource(module).Results);
                }
                else
                {
                    var errorMsg =
                        String.Format("{0} #{1} found in module list supposed to contain only Video and Audio ProcessorSources!",
                           module.GetType().Name, module.ModuleID);
                    Log.Error(errorMsg);
                    results.Add(
                      new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.PipelineRuleViolationFailure, "DisconnectProcessorSources", errorMsg));
                }
            }
            // As in DestroyModules, full success collapses to one Success and anything else
            // returns the whole flattened list.
            if (QUALETRO.Types.AggregateResult.AreAllSuccess(results))
            {
                return new QUALETRO.Types.AggregateResult(QUALETRO.Types.ResultValue.Success, "DisconnectProcessorSources");
            }
            else
            {
                return new QUALETRO.Types.AggregateResult(results);
            }
        }
    }
}
