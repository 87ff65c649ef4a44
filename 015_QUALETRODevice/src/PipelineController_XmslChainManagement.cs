/*
 * Runs a background loop, once per second, that keeps the recorder modules of the last applied
 * pipeline in line with their start/stop schedules and with the free space on their recording
 * targets. Each pass takes pipelineChangeAsyncLock, deep-clones pipelinePassedToApply and edits
 * only the clone. Scheduled recorders get UserAction flipped by comparing UTC now with their
 * schedule window. Unscheduled recorders set to Start that have no entry in
 * xmslInstanceDataByModuleID request a reapply. Running recorders add to a per-path space
 * requirement built from native module stats, and a second pass stops recorders whose drive has
 * less free space than that requirement. If anything changed, the clone goes to
 * ApplyChangesInternal and UpdateSettingsChangedAutonomously is raised with it, still under the
 * lock.
 */
using Nito.AsyncEx;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QUALETRO.Types;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        /// <summary>
        /// Starts a background thread that will monitor recorders and start/stop them as scheduled
        /// </summary>
        /// <param name="cancelToken"></param>
        private async void StartRecordingSchedulerThread(CancellationToken cancelToken)
        {
            Log.Debug("[PipelineController/RecordingScheduler] Starting...");
            try
            {
                while (true)
                {
                    // Cancellation is checked at the top of each pass, before waiting for the
                    // lock; the resulting OperationCanceledException is caught by the outer
                    // handler, so the loop ends quietly.
                    cancelToken.ThrowIfCancellationRequested();
                    // The same async lock is taken by the SRT unicast monitor loop, so the two
                    // loops never read, clone or reapply the pipeline at the same time; it is
                    // released before the one-second delay.
                    using (await this.pipelineChangeAsyncLock.LockAsync())
                    {
                        try
                        {
                            // A null pipeline means nothing has been applied yet; the pass does
                            // nothing and the loop waits for the next second.
                            var pipeline = this.pipelinePassedToApply;
                            if (pipeline != null)
                            {
                                bool needToApplyPipeline = false;
                                // Working on a deep clone leaves pipelinePassedToApply untouched
                                // by the edits below; the clone is what gets reapplied and
                                // reported if something changed. A pipeline with no Recorder
                                // module skips the whole pass.
                                if (pipeline.DeepClone() is Pipeline newPipeline && newPipeline.Modules.Any(m => m is Recorder))
                                {
                                    // This is a lazy query that is enumerated again by the
                                    // space-check loop; both loops walk the same recorder objects
                                    // of the clone, so edits made in the first loop are seen in
                                    // the second.
                                    IEnumerable<Recorder> recorders = newPipeline.Modules.Where(m => m is Recorder).Cast<Recorder>();

                                    // Keyed by the configured RecordingPath: false when drive info
                                    // for the path could not be obtained, true once a running
                                    // recorder on it returned usable stats.
                                    Dictionary<string, bool> runningRecordersMayBeResponsive =
                                        new Dictionary<string, bool>();
                                    // Holds, per RecordingPath, the sum of the rate estimates of
                                    // every running recorder writing there; it is compared later
                                    // with the drive's available free space.
                                    Dictionary<string, ulong> recordingSpaceNeeded = new Dictionary<string, ulong>();
                                    // Keyed by the resolved local path rather than RecordingPath;
                                    // a null value records that drive info could not be read, so
                                    // it is not fetched again within this pass.
                                    Dictionary<string, DriveUtils.DriveInformation> localPathDriveInfo =
                                        new Dictionary<string, DriveUtils.DriveInformation>();


                                    foreach (Recorder recorder in recorders)
                                    {
                                        cancelToken.ThrowIfCancellationRequested();
                                        if (recorder?.Settings.IsRecordingScheduled == true)
                                        {
                                            // Clears cached culture and time-zone data so that the
                                            // local-to-UTC conversions below follow the current
                                            // system time-zone setting.
                                            CultureInfo.CurrentCulture.ClearCachedData();
                                            // The stored start and stop times are treated as local
                                            // time whatever Kind they carry, then converted to UTC
                                            // so they can be compared with DateTime.UtcNow.
                                            var newRecordRequestChangeTime =
                                                DateTime.SpecifyKind(recorder.Settings.StartRecordingTime,
                                                    DateTimeKind.Local);
                                            var recordRequestChangeTime = newRecordRequestChangeTime.ToUniversalTime();
                                            newRecordRequestChangeTime =
                                                DateTime.SpecifyKind(recorder.Settings.StopRecordingTime,
                                                    DateTimeKind.Local);
                                            var recordRequestChangeTimeEnd =
                                                newRecordRequestChangeTime.ToUniversalTime();

                                            // An empty or inverted window (start at or after stop)
                                            // can never be met: the recorder is stopped and its
                                            // schedule cleared, and continue skips every remaining
                                            // check for it, including the space check.
                                            if (recordRequestChangeTime >= recordRequestChangeTimeEnd)
                                            {
                                                Log.Debug(
                                                    $"[PipelineController/RecordingScheduler](FAIL) Start time ({recordRequestChangeTime.ToString("yyyy-MM-dd HH:mm:ss")}) is after stop time ({recordRequestChangeTimeEnd.ToString("yyyy-MM-dd HH:mm:ss")}). Stopping scheduled recording for {recorder.ModuleID}.");
                                                recorder.Settings.UserAction = Types.UserAction.Stop;
                                                recorder.Settings.IsRecordingScheduled = false;
                                                needToApplyPipeline = true;
                                                continue;
                                            }

                                            // Only the start bound gets this five-second lead; the
                                            // stop bound is used unchanged. Example: a start at
                                            // 10:00:00 local becomes an effective start of
                                            // 09:59:55, so the recorder is switched on from that
                                            // moment.
                                            recordRequestChangeTime =
                                                recordRequestChangeTime - TimeSpan.FromSeconds(5); // 5s in advance

                                            // Before the advanced start while set to Start: the
                                            // recorder is switched off but keeps its schedule, so
                                            // the in-window branch can start it later. A recorder
                                            // already in the matching state does not set
                                            // needToApplyPipeline.
                                            if (recordRequestChangeTime > DateTime.UtcNow &&
                                                recorder.Settings.UserAction == Types.UserAction.Start)
                                            {
                                                Log.Debug($"[PipelineController/RecordingScheduler] Current time ({DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")}) is before start time({recordRequestChangeTime.ToString("yyyy-MM-dd HH:mm:ss")}). Stopping recording and wait for scheduled " +
                                                          $"recording for recorder {recorder.ModuleID}.");
                                                recorder.Settings.UserAction = Types.UserAction.Stop;
                                                needToApplyPipeline = true;
                                            }
                                            else if (recordRequestChangeTime < DateTime.UtcNow &&
                                                     recordRequestChangeTimeEnd > DateTime.UtcNow && recorder.Settings.UserAction == Types.UserAction.Stop)
                                            {
                                                // Inside the window while set to Stop: the recorder
                                                // is switched on, and the schedule flag stays set so
                                                // the after-stop branch can turn it off later.
                                                Log.Debug(
                                                    $"[PipelineController/RecordingScheduler] Current time ({DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")}) is between start time({recordRequestChangeTime.ToString("yyyy-MM-dd HH:mm:ss")}) and stop time ({recordRequestChangeTimeEnd.ToString("yyyy-MM-dd HH:mm:ss")}). Starting scheduled recording for " +
                                                    $"recorder {recorder.ModuleID}.");
                                                recorder.Settings.UserAction = Types.UserAction.Start;
                                                needToApplyPipeline = true;
                                            }
                                            else if (recordRequestChangeTimeEnd < DateTime.UtcNow)
                                            {
                                                // Past the stop time, the recorder is stopped and
                                                // unscheduled whatever its current state; clearing
                                                // IsRecordingScheduled makes this happen only once
                                                // per schedule.
                                                Log.Debug(
                                                    $"[PipelineController/RecordingScheduler] Current time ({DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")}) is after Stop time({recordRequestChangeTimeEnd.ToString("yyyy-MM-dd HH:mm:ss")}). Stopping scheduled recording for " +
                                                    $"recorder {recorder.ModuleID}.");
                                                recorder.Settings.UserAction = Types.UserAction.Stop;
                                                recorder.Settings.IsRecordingScheduled = false;
                                                needToApplyPipeline = true;
                                            }
                                        }
                                        else
                                        {
                                            // An unscheduled recorder set to Start with no entry
                                            // in xmslInstanceDataByModuleID is treated as not
                                            // running; this only requests a reapply and leaves the
                                            // recorder's settings as they are.
                                            if (!this.xmslInstanceDataByModuleID.TryGetValue(recorder.ModuleID,
                                                    out var recorderData) && recorder.Settings.UserAction == Types.UserAction.Start)
                                            {
                                                Log.Debug($"[PipelineController/RecordingScheduler] Recorder {recorder.ModuleID} is not running, restarting...");
                                                needToApplyPipeline = true;
                                            }
                                        }

                                        // For Recorders marked as Recording: Do we have enough space
                                        if (recorder != null && recorder.Settings.UserAction == Types.UserAction.Start &&
                                            this.xmslInstanceDataByModuleID.TryGetValue(recorder.ModuleID, out var recorderRunning))
                                        {
                                            // Filled by Xmsl_GetModuleStats below and only read
                                            // when that call returns Ok.
                                            NativeMethods.Xmsl_ModuleStats stats = new NativeMethods.Xmsl_ModuleStats();

                                            // The recording path is resolved first as a network
                                            // share and, failing that, as an external storage ID;
                                            // if neither resolves, the recorder gets no space
                                            // check in this pass.
                                            var recordingLocalPath = recorderNetworkShare.GetLocalRecordingPath(recorder.Settings.RecordingPath);
                                            if (string.IsNullOrWhiteSpace(recordingLocalPath))
                                            {
                                                recordingLocalPath =
                                                    externalStorage.GetLocalPathFromId(recorder.Settings.RecordingPath);
                                            }

                                            if (!String.IsNullOrWhiteSpace(recordingLocalPath))
                                            {
                                                // Drive info is fetched at most once per pass for
                                                // each path: a later recorder on the same
                                                // RecordingPath or local path reuses the entry,
                                                // whether it holds data or null.
                                                if (!recordingSpaceNeeded.ContainsKey(recorder.Settings.RecordingPath) &&
                                                    !localPathDriveInfo.ContainsKey(recordingLocalPath))
                                                {
                                                    // First of all we need to check if data is not too old.
                                                    var monotonicTimeNow = LowLevelFrontEnd.GetMonotonicTime();
                                                    var deltaT = monotonicTimeNow.Subtract(this.lastStorageInfoUpdateTime);
                                                    // Statistics no more than one second old are read
                                                    // from storageUsages under the read lock; older ones
                                                    // are bypassed and GetDriveInfoUsingExternalProcess
                                                    // is used instead.
                                                    if (deltaT.TotalSeconds <= 1.0d)
                                                    {
                                                        storageInfoLock.EnterReadLock();
                                                        try
                                                        {
                                                            var unixPath =
                                                                recorder.Settings.RecordingPath.Replace("\\", "/");
                                                            // The configured path has its backslashes turned
                                                            // into forward slashes before an exact match against
                                                            // each entry's Label.
                                                            var storageUsageIndex = Array.FindIndex(this.storageUsages,
                                                                w => w.Label.Equals(unixPath));
                                                            if (storageUsageIndex >= 0)
                                                            {
                                                                localPathDriveInfo.Add(recordingLocalPath,
                                                                    new DriveUtils.DriveInformation(
                                                                        (ulong) this.storageUsages[storageUsageIndex]
                                                                            .TotalSize,
                                                                        (ulong) this.storageUsages[storageUsageIndex]
                                                                            .AvailableFreeSpace,
                                                                        (ulong) this.storageUsages[storageUsageIndex]
                                                                            .TotalFreeSpace));
                                                            }
                                                            else
                                                            {
                                                                Log.Warn(
                                                                    $"[Recorder] Drive info for {recorder.Settings.RecordingPath} was not provided by statistical thread. Executing GetDriveInfo() process");
                                                                // If this call leaves no entry for
                                                                // recordingLocalPath, the recorder is handled as
                                                                // unresponsive by the check below.
                                                                this.GetDriveInfoUsingExternalProcess(localPathDriveInfo,
                                                                    recordingLocalPath);
                                                            }
                                                        }
                                                        catch (Exception e)
                                                        {
                                                            Log.Error($"Get storage info for {recordingLocalPath}  failed", e);
                                                            // Storing null marks the path as unreadable for the
                                                            // rest of this pass.
                                                            localPathDriveInfo.Add(recordingLocalPath, null);
                                                        }
                                                        finally
                                                        {
                                                            // The read lock is released on every way out of the
                                                            // block, including after a failure.
                                                            storageInfoLock.ExitReadLock();
                                                        }

                                                    }
                                                    else
                                                    {
                                                        this.GetDriveInfoUsingExternalProcess(
                                                            localPathDriveInfo, recordingLocalPath);
                                                    }
                                                }


                                                // A missing or null entry means the drive could not
                                                // be queried: the path is flagged unresponsive and
                                                // its requirement reset to zero, so the free-space
                                                // check below never stops a recorder on that drive
                                                // info.
                                                if (!localPathDriveInfo.TryGetValue(recordingLocalPath, out var drive) ||
                                                    drive == null)
                                                {
                                                    Log.Debug("[Recorder] drive is not responsive, we cannot access file created");
                                                    runningRecordersMayBeResponsive[recorder.Settings.RecordingPath] = false;
                                                    recordingSpaceNeeded[recorder.Settings.RecordingPath] = 0;
                                                }
                                                else if (NativeMethods.Xmsl_GetModuleStats(recorderRunning.Handle,
                                                             ref stats) == LowLevelReturnCode.Ok &&
                                                         stats.m_uiTimeUsec > 0)
                                                {
                                                    // The estimate is a fixed 11,250,000 plus 40 per
                                                    // buffer in m_uiBufferCount, in the same unit as the
                                                    // AvailableFreeSpace it is compared with. Example:
                                                    // 100 buffers give 11,250,000 + 4,000 = 11,254,000.
                                                    // Stats are used only when the native call returns
                                                    // Ok and m_uiTimeUsec is nonzero.
                                                    var dataRecordingRate =
                                                        11250000ul +
                                                        stats.m_uiBufferCount * 40ul;

                                                    // Recorders sharing a RecordingPath add up: two with
                                                    // 100 and 0 buffers need 11,254,000 + 11,250,000 =
                                                    // 22,504,000 on that path.
                                                    if (recordingSpaceNeeded.ContainsKey(recorder.Settings.RecordingPath))
                                                    {
                                                        recordingSpaceNeeded[recorder.Settings.RecordingPath] +=
                                                            dataRecordingRate;
                                                    }
                                                    else
                                                    {
                                                        recordingSpaceNeeded.Add(recorder.Settings.RecordingPath,
                                                            dataRecordingRate);
                                                    }

                                                    // we may have SD card access, so we can expect Free Space to work
                                                    runningRecordersMayBeResponsive[
                                                        recorder.Settings.RecordingPath] = true;
                                                }
                                            }
                                        }
                                    } // end foreach recorder

                                    // check if running recorders has enough space for recording
                                    foreach (Recorder recorder in recorders)
                                    {
                                        // This second pass runs only after every recorder has been
                                        // counted, so each recorder is judged against the full sum
                                        // for its path rather than a partial one.
                                        if (recorder is {Settings: {UserAction: Types.UserAction.Start}})
                                        {
                                            var recordingLocalPath =
                                                recorderNetworkShare.GetLocalRecordingPath(recorder.Settings
                                                    .RecordingPath);
                                            if (string.IsNullOrWhiteSpace(recordingLocalPath))
                                            {
                                                recordingLocalPath =
                                                    externalStorage.GetLocalPathFromId(recorder.Settings.RecordingPath);
                                            }

                                            // A recorder is stopped only when all data is present:
                                            // a resolved local path, a summed requirement and a
                                            // responsive entry for its RecordingPath, and non-null
                                            // drive info with free space below the sum. Continuing
                                            // the example, 20,000,000 available against 22,504,000
                                            // needed stops both recorders on that path.
                                            if (!String.IsNullOrWhiteSpace(recordingLocalPath) &&
                                                recordingSpaceNeeded.ContainsKey(
                                                    recorder.Settings.RecordingPath) &&
                                                runningRecordersMayBeResponsive.ContainsKey(recorder.Settings
                                                    .RecordingPath)
                                                && localPathDriveInfo.TryGetValue(recordingLocalPath, out var drive) &&
                                                drive != null
                                                && drive.AvailableFreeSpace <
                                                recordingSpaceNeeded[recorder.Settings.RecordingPath])
                                            {
                                                Log.Info(
                                                    $"[Recorder] Recording stopped for path= {recorder.Settings.RecordingPath} prefix= {recorder.Settings.FileNamePrefix} recording space not responsive or not enough space.");
                                                // Clearing the schedule as well keeps the scheduler
                                                // from switching the recorder back on in a later
                                                // pass.
                                                recorder.Settings.UserAction = Types.UserAction.Stop;
                                                recorder.Settings.IsRecordingScheduled = false;
                                                needToApplyPipeline = true;
                                            }
                                        }
                                    }



                                    // Changes are applied while the lock is still held, so no
                                    // other pipeline change can slip in between reading
                                    // pipelinePassedToApply and reapplying the edited clone.
                                    if (needToApplyPipeline)
                                    {
                                        cancelToken.ThrowIfCancellationRequested();
                                        // Apart from the edited clone, every argument is either a
                                        // literal or a field of this controller, read under the
                                        // same lock.
                                        this.ApplyChangesInternal(newPipeline,
                                            this.localPreviewPassedToApply,
                                            null, null, true,
                                            this.isRecordingSupported,
                                            this.disableRecording,
                                            this.ethernetInterface1,
                                            this.ethernetInterface2);

                                        // Listeners receive the same clone that was applied, which
                                        // lets them pick up settings the controller changed on its
                                        // own.
                                        this.UpdateSettingsChangedAutonomously?.Invoke(this,
                                            new UpdatePipelineEventArgs(newPipeline));
                                    }
                                }
                            }
                        }
                        catch (InvalidOperationException e)
                        {
                            // An InvalidOperationException is taken to mean the module collection
                            // changed during enumeration; the pass is dropped and retried after
                            // the delay, and the loop keeps running.
                            Log.Debug(
                                $"[PipelineController/RecordingScheduler](EXCEPTION) Recorders collection changed.", e);
                        }
                    }

                    // Checked again after the lock is released, so a cancellation requested during
                    // a pass ends the loop without another delay.
                    if (cancelToken.IsCancellationRequested)
                    {
                        break;
                    }

                    // The delay is not given the token, so a cancellation during the wait is only
                    // noticed on the next pass, up to about one second later.
                    await Task.Delay(1000);
                }
            }
            catch(OperationCanceledException){}
            finally
            {
                // Logged however the loop ends, whether by cancellation or by any other exception.
                Log.Debug("[PipelineController/RecordingScheduler] Task exiting...");
            }
        }
    }
}
