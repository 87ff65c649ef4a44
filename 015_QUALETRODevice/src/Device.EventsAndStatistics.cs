/*
 * Keeps the device's shared information model and statistics up to date from pipeline, streamer
 * and input events, and pushes copies of them to remote listeners. Event handlers change the
 * `information` object while holding syncInformation, then call DispatchInfoChanged, which
 * deep-clones it under the same lock and raises InfoChanged on a pool thread. Statistics polling
 * first primes a CPU sampler and then starts a dedicated thread. Once per second that thread
 * gathers CPU, module, thermometer and storage figures, logs them, dispatches them and pushes back
 * the watchdog timer. Settings changed by the pipeline are stored under settingsAsyncLock and
 * announced through SettingsChangedAutonomously, while log messages are either buffered during
 * init logging or raised through LogChanged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Remoting.Lifetime;
using System.Linq;
using System.Diagnostics;
using log4net;
using Utilities.Device;
using log4net.Core;
using Nito.AsyncEx;
using QUALETRO.Types;
using QUALETRO.Device.Remoting.Types;

namespace QUALETRO.Device
{
    public partial class Device : IDisposable, Types.IUnitNetwork
    {
        /// <summary>
        /// Collects the configured Ethernet interface IDs that lie strictly between 0 and
        /// NetworkInterfaceId.Unknown. Any streamer module in settings.Pipeline whose
        /// NetworkInterface is not among them is moved to the first ID collected.
        /// </summary>
        void ValidatePipelineNetworkInterface(Pipeline pipeline)
        {
            var interfaceIDs = new List<NetworkInterfaceId>();

            // Interface 1 is checked first, so when both interfaces are valid it becomes the
            // fallback at index 0. If interface 1 is null or has ID 0, interface 2 alone becomes
            // the fallback.
            if (settings.EthernetInterface1 != null
                && settings.EthernetInterface1.InterfaceID > 0
                && settings.EthernetInterface1.InterfaceID < NetworkInterfaceId.Unknown)
            {
                interfaceIDs.Add(settings.EthernetInterface1.InterfaceID);
            }
            if (settings.EthernetInterface2 != null
                && settings.EthernetInterface2.InterfaceID > 0
                && settings.EthernetInterface2.InterfaceID < NetworkInterfaceId.Unknown)
            {
                interfaceIDs.Add(settings.EthernetInterface2.InterfaceID);
            }
            // With no valid interface there is nothing to fall back to, so the modules are left as
            // they are. This return also keeps interfaceIDs[0] below from being read on an empty
            // list.
            if(interfaceIDs.Count <= 0)
            {
                return;
            }
            var streamerModules = settings.Pipeline.Modules.Where(m => StreamerHelper.IsAStreamerModule(m));
            foreach(var module in streamerModules)
            {
                // Each settings type is matched separately because Streamer<T> has a distinct
                // closed type per protocol. A streamer module of any other settings type is passed
                // over unchanged.
                if(module is Streamer<MPEG2TSSettings> mpeg2ts)
                {
                    if (!interfaceIDs.Contains(mpeg2ts.Settings.NetworkInterface))
                    {
                        // The module's settings object is changed in place, so the new interface
                        // is seen by whatever holds the pipeline settings.
                        mpeg2ts.Settings.NetworkInterface = interfaceIDs[0];
                    }
                }
                else if (module is Streamer<SRTSettings> srt)
                {
                    if (!interfaceIDs.Contains(srt.Settings.NetworkInterface))
                    {
                        srt.Settings.NetworkInterface = interfaceIDs[0];
                    }
                }
                else if (module is Streamer<RTMPSettings> rtmp)
                {
                    if (!interfaceIDs.Contains(rtmp.Settings.NetworkInterface))
                    {
                        rtmp.Settings.NetworkInterface = interfaceIDs[0];
                    }
                }
                else if(module is Streamer<RTPSettings> rtp)
                {
                    if (!interfaceIDs.Contains(rtp.Settings.NetworkInterface))
                    {
                        rtp.Settings.NetworkInterface = interfaceIDs[0];
                    }
                }
                else if (module is Streamer<RTSPSettings> rtsp)
                {
                    if (!interfaceIDs.Contains(rtsp.Settings.NetworkInterface))
                    {
                        rtsp.Settings.NetworkInterface = interfaceIDs[0];
                    }
                }
            }
        }

        /// <summary>
        /// Creates the CPU sampler for this process and calls Update once before the statistics
        /// thread starts. The 500 ms pause puts at least half a second between this first reading
        /// and the loop's first Update.
        /// </summary>
        async Task StartStatisticsPollingAsync()
        {
            statsCPUUsage = new CPUUsage(Process.GetCurrentProcess().Id);

            statsCPUUsage.Update();
            // ConfigureAwait(false) lets the rest of the method, including the thread start, run
            // on a pool thread rather than the caller's context.
            await Task.Delay(500).ConfigureAwait(false);
            StartLogStatisticsThread();
        }

        /// <summary>
        /// Starts a thread that collects the device statistics every
        /// second, logs them and dispatches them to the listeners.
        /// </summary>
        void StartLogStatisticsThread()
        {
            // An async lambda on a Thread runs on that thread only until the first await, then
            // continues on pool threads. An exception rethrown from the loop is logged and
            // ends statistics collection and watchdog resets.
            new Thread(async () =>
            {
                // Scheduling works from a deadline on the monotonic clock rather than a fixed
                // sleep, so the time each pass takes to collect data is absorbed into the
                // one-second period.
                var samplingPeriod = TimeSpan.FromSeconds(1);
                var nextSamplingTime = LowLevelFrontEnd.GetMonotonicTime() + samplingPeriod;
                // These durations are filled on every pass and are only written out when a pass
                // overruns its deadline.
                TimeSpan getModuleStatisticTime=TimeSpan.Zero;
                TimeSpan retrieveThermometerTime = TimeSpan.Zero;
                TimeSpan buildExternalStorageTime = TimeSpan.Zero;
                TimeSpan buildNetworkShareTime = TimeSpan.Zero;
                TimeSpan before=TimeSpan.Zero, after=TimeSpan.Zero;
                try
                {
                // The loop ends only through cancellation of cancelSourceLogStatistics or through
                // an exception reaching the outer catch.
                while (!cancelSourceLogStatistics.IsCancellationRequested)
                {
                    // A new Statistics object is built on every pass, so an object already
                    // dispatched is not changed by later passes.
                    var deviceStatistics = new Statistics();
                    {
                        // CPU figures are read after Update, so both values come from the same
                        // sample.
                        statsCPUUsage.Update();
                        deviceStatistics.CpuUsage = statsCPUUsage.TotalCPUUsage;
                        deviceStatistics.ProcessUsage = statsCPUUsage.ProcessCPUUsage;

                        before = LowLevelFrontEnd.GetMonotonicTime();
                        try
                        {
                            // The one-second token bounds the pipeline query. On cancellation the
                            // pass goes on with an empty module array rather than stalling. Any
                            // other exception is logged and rethrown, which stops the whole loop
                            // through the outer catch.
                            using (var tokenSource = new CancellationTokenSource(1000))
                            {
                                deviceStatistics.ModuleStatistics = await pipelineController.GetModuleStatisticsAsync(tokenSource.Token);
                            }
                        }
                        catch (OperationCanceledException)
                        {
                            deviceStatistics.ModuleStatistics = new ModuleStatistics[0];
                        }
                        catch (Exception ex)
                        {
                            Log.Error("GetModuleStatisticsAsync failed :", ex);
                            throw;
                        }

                        after = LowLevelFrontEnd.GetMonotonicTime();
                        getModuleStatisticTime = after - before;

                        before = LowLevelFrontEnd.GetMonotonicTime();
                        // Only Item2 of the returned tuple, the thermometer readings, goes into
                        // the statistics. Each of these timed steps brackets one call between two
                        // monotonic readings.
                        var thermometers = await lowLevelFrontEnd.RetrieveThermometersAsync();
                        after = LowLevelFrontEnd.GetMonotonicTime();
                        retrieveThermometerTime = after - before;
                        deviceStatistics.Thermometers = thermometers.Item2.ToArray();

                        // External storage usages are listed first and network-share usages after
                        // them, in the order the two calls below append them.
                        var storages = new List<StorageUsage>();

                        // Start of estimating the time to create Storages
                        before = LowLevelFrontEnd.GetMonotonicTime();
                        storages.AddRange(externalStorage.BuildStorageUsage());
                        after = LowLevelFrontEnd.GetMonotonicTime();
                        buildExternalStorageTime = after - before;

                        before = LowLevelFrontEnd.GetMonotonicTime();
                        storages.AddRange(recorderNetworkShare.BuildStorageUsage());
                        after = LowLevelFrontEnd.GetMonotonicTime();
                        buildNetworkShareTime = after - before;
                        // End of estimating the time to create Storages

                        deviceStatistics.StorageUsages = storages.ToArray();

                        // The same storage array is also handed to the pipeline controller when
                        // one is set, so the controller works from the figures just logged.
                        pipelineController?.UpdateStorageInfo(deviceStatistics.StorageUsages);

                        // The log text comes from the Statistics object's own string conversion.
                        Log.Info("[Stats]" + deviceStatistics);
                        // Listeners receive the object itself, not a copy, on a pool thread.
                        DispatchStatisticsCreated(deviceStatistics);
                    }

                    // Resetting the watchdog timer, wait until next refresh.
                    try
                    {
                        // Pushes the watchdog deadline out by ProcessingThreadTimeout on every
                        // pass. If the loop stalls or stops, the deadline is no longer pushed
                        // back.
                        deviceThreadAliveTimer.Change(ProcessingThreadTimeout,0);

                        {
                            var now = LowLevelFrontEnd.GetMonotonicTime();
                            // When the pass finished early, the thread waits until the deadline,
                            // which then advances one period. For example, with a 10.0 s deadline
                            // and a pass ending at 10.3 s, it waits 0.7 s and the next deadline is
                            // 11.0 s.
                            if (now < nextSamplingTime)
                            {
                                // Cancellation during the wait throws OperationCanceledException,
                                // which is caught below; the while condition then ends the loop.
                                await Task.Delay(nextSamplingTime - now, cancelSourceLogStatistics.Token);
                                nextSamplingTime += samplingPeriod;
                                continue;
                            }
                            else if (now > nextSamplingTime)
                            {
                                Log.Warn($"[Stats] Stats retrieval slowdown detected! "
                                    + $"Took {(now - nextSamplingTime).TotalMilliseconds}ms more than the refresh rate of {samplingPeriod.TotalMilliseconds}ms.");
                                Log.Debug($"[Stats] getModuleStatisticTime took {getModuleStatisticTime.TotalMilliseconds}ms.");
                                Log.Debug($"[Stats] retrieveThermometerTime took {retrieveThermometerTime.TotalMilliseconds}ms.");
                                Log.Debug($"[Stats] buildExternalStorageTime took {buildExternalStorageTime.TotalMilliseconds}ms.");
                                Log.Debug($"[Stats] buildNetworkShareTime took {buildNetworkShareTime.TotalMilliseconds}ms.");
                                nextSamplingTime = now + samplingPeriod;
                            }
                        }
                    }
                    catch (NullReferenceException) { } //In case deviceThreadAliveTimer is not yet initialized
                    catch (ObjectDisposedException) { } //In case deviceThreadAliveTimer was disposed
                    catch (OperationCanceledException) { }
                }
                }
                catch (Exception ex)
                {
                    // After this log the thread ends and nothing here restarts it, so statistics
                    // and watchdog resets stop.
                    Log.Error("Statistics loop stopped :", ex);
                }
            })
            { Name = "Device/LogStats" }.Start();
        }

        /// <summary>
        /// Called when changes in the audio/video signal presence occurs.
        /// </summary>
        void InputSignalChangedHandler(object sender, InputSignalChangedEventArgs e)
        {
            // Only the parts named in DetectionPerformed are updated: video presence and
            // parameters, audio presence and parameters, or both.
            lock (syncInformation)
            {
                // The slot is updated only when the port index is inside the array and the slot
                // holds an entry. Otherwise the else branch logs which of these conditions failed.
                if (e.InputPortIndex < information.InputsInformation.Length && information.InputsInformation?[e.InputPortIndex] != null)
                {
                    if (e.DetectionPerformed.HasFlag(AVCombination.Video))
                    {
                        information.InputsInformation[e.InputPortIndex].IsVideoSignalPresent = e.IsVideoSignalPresent;
                        // Video parameters are kept only for SDI inputs; other input kinds get
                        // only the presence flag.
                        if (information.InputsInformation[e.InputPortIndex] is SdiInputInformation videoInput)
                        {
                            videoInput.VideoParameters = e.VideoParameters;
                        }
                    }
                    if (e.DetectionPerformed.HasFlag(AVCombination.Audio))
                    {
                        information.InputsInformation[e.InputPortIndex].IsAudioSignalPresent = e.IsAudioSignalPresent;
                        // Compatibility is worked out by the pipeline controller for this port and
                        // these audio parameters while the lock is still held.
                        bool isAudioSignalCompatible = pipelineController.IsAudioSignalCompatible(e.InputPortIndex, e.AudioParameters);
                        // Input kinds other than SDI and analog audio keep only the presence flag
                        // set above.
                        switch (information.InputsInformation[e.InputPortIndex])
                        {
                            case SdiInputInformation sdiInput:
                                sdiInput.IsAudioSignalCompatible = isAudioSignalCompatible;
                                sdiInput.AudioParameters = e.AudioParameters;
                                break;
                            case AnalogAudioInputInformation analogInput:
                                analogInput.IsAudioSignalCompatible = isAudioSignalCompatible;
                                analogInput.AudioParameters = e.AudioParameters;
                                break;
                        }
                    }
                }
                else
                {
                    if (information.InputsInformation == null)
                        Log.Error($"InputsInformation is null - unable to update input signal presence.");

                    else if (e.InputPortIndex >= information.InputsInformation.Length)
                        Log.Error($"Port index value '{e.InputPortIndex}' outside InputsInformation array size of '{information.InputsInformation.Length}' - " +
                            $"unable to update input signal presence.");

                    else if (information.InputsInformation[e.InputPortIndex] == null)
                        Log.Error($"InputsInformation[{e.InputPortIndex}] is null - unable to update input signal presence.");
                }
            }
            // InfoChanged is dispatched even when the event index was rejected, outside the lock.
            // DispatchInfoChanged takes syncInformation itself to clone the model.
            DispatchInfoChanged();
        }

        /// <summary>
        /// An encoder that reports an overridden audio bitrate or AAC profile gets a deep copy of
        /// its info stored under its module ID. Otherwise any stored entry for that module is
        /// removed.
        /// </summary>
        void AudioSettingsOverriddenHandler(object sender, AudioSettingsOverrideEventArgs e)
        {
            bool infoChanged = false;
            lock (syncInformation)
            {
                if (e.EncoderInfo.IsAudioBitrateOverridden || e.EncoderInfo.IsAudioAACProfileOverridden)
                {
                    // The deep copy keeps the stored entry apart from the event's object, so later
                    // changes to the event data do not reach the model.
                    information.EncodersInformation[e.EncoderInfo.EncoderModuleID] = e.EncoderInfo.DeepClone() as EncoderInformation;
                    infoChanged = true;
                }
                else
                {
                    // Remove returns false when no entry existed, so listeners are notified only
                    // when an entry was actually stored or removed.
                    infoChanged = information.EncodersInformation.Remove(e.EncoderInfo.EncoderModuleID);
                }
            }
            if (infoChanged)
            {
                DispatchInfoChanged();
            }
        }

        /// <summary>
        /// Called when a network server state changed.
        /// </summary>
        void NetServerStateChangedHandler(object sender, StreamerEventArgs e)
        {
            lock (syncInformation)
            {
                // An empty or null URL in the event keeps the address already known for the
                // module. For example, a stored address X and an empty ServerURL leave X in place.
                var serverURL = e.ServerURL;
                if (information.StreamsInformation.ContainsKey(e.ModuleID) && string.IsNullOrEmpty(e.ServerURL))
                {
                    serverURL = information.StreamsInformation[e.ModuleID].StreamAddress;
                }
                // The whole entry is replaced, so every field other than the address, including
                // IsProcessing and the connection state, is taken from this event.
                information.StreamsInformation[e.ModuleID] = new StreamInformation
                {
                    StreamerModuleID = e.ModuleID,
                    IsProcessing = e.IsActive,
                    StreamAddress = serverURL,
                    Protocol = e.Protocol,
                    SessionDescriptionProtocol = e.SessionDescriptionProtocol,
                    FriendlyName = e.FriendlyName,
                    FrameSize = e.FrameSize,
                    FrameRate = e.FrameRate,
                    PixelFormat = e.PixelFormat,
                    IsAudioPresent = e.IsAudioPresent,
                    AACProfile = e.AACProfile,
                    AreCredentialsSet = e.StreamCredentialsExist,
                    IsStreamSourceAddressUnavailable = e.IsStreamSourceAddressUnavailable,
                    ConnectionStateManager = new ConnectionStateManager { ConnectionState = e.ConnectionState }
                };
            }
            DispatchInfoChanged();
        }

        /// <summary>
        /// Called when a network server action changed.
        /// </summary>
        void StreamActionChangedHandler(object sender , StreamerActionEventArgs e)
        {
            lock (syncInformation)
            {
                // Only IsProcessing is changed and only for a module already known; unknown IDs
                // are ignored, yet InfoChanged is still dispatched.
                if (information.StreamsInformation.ContainsKey(e.ModuleID))
                {
                    information.StreamsInformation[e.ModuleID].IsProcessing = e.IsActive;
                }
            }
            DispatchInfoChanged();
        }

        async void UpdateSettingsChangedAutonomouslyHandlerAsync(object sender, UpdatePipelineEventArgs e)
        {
            // The async lock is held only while the pipeline is stored. The LED update and the
            // dispatch run after it is released, and the dispatch clones Settings again.
            using (await settingsAsyncLock.LockAsync().ConfigureAwait(false)) // Lock setting modifications
            {
                Settings.Pipeline = e.Pipeline;
            }
            UpdateActionButtonLED();
            DispatchSettingsChangedAutonomously();
        }

        /// <summary>
        /// Called when passthrough state changed. Typically, this happens
        /// when the user connects / disconnects the cable to the monitor.
        /// </summary>
        void PassthroughChangedHandler(object sender, PassthroughEventArgs e)
        {
            lock (syncInformation)
            {
                // The whole PassthroughInfo is replaced on the input at VideoInPortIndex, and that
                // entry is cast to SdiInputInformation.
                PassthroughInfo passthroughInformation = new PassthroughInfo()
                {
                    IsPassthroughCapable = e.IsPassthroughCapable,
                    MonitorIsPresent = e.MonitorIsPresent,
                    Manufacturer = e.Manufacturer,
                    Model = e.Model,
                    PreferredMode = e.PreferredMode
                };
                ((SdiInputInformation)Information.InputsInformation[e.VideoInPortIndex]).PassthroughInfo = passthroughInformation;
            }
            DispatchInfoChanged();
        }

        /// <summary>
        /// Drops stream and recorder entries whose module IDs no longer appear in the given
        /// pipeline, and dispatches InfoChanged only when at least one was dropped.
        /// </summary>
        void CleanupRecordersInfoOfDeletedStreamersAndRecorders(Pipeline pipeline)
        {
            var recorderInformationChanged = false;
            lock (syncInformation)
            {
                // The keys to drop are copied into lists first, because removing entries from a
                // collection while enumerating it would throw.
                var streamInformationsToRemove = new List<Guid>(from e in information.StreamsInformation where (from m in pipeline.Modules where m.ModuleID == e.Key select m).FirstOrDefault() == null select e.Key);
                var recorderInformationsToRemove = new List<Guid>(from e in information.RecordersInformation where (from m in pipeline.Modules where m.ModuleID == e.Key select m).FirstOrDefault() == null select e.Key);
                recorderInformationChanged = (streamInformationsToRemove.Count + recorderInformationsToRemove.Count) > 0;
                foreach (var streamerModuleID in streamInformationsToRemove)
                {
                    information.StreamsInformation.Remove(streamerModuleID);
                }
                foreach (var moduleID in recorderInformationsToRemove)
                {
                    information.RecordersInformation.Remove(moduleID);
                }
            }
            if (recorderInformationChanged)
            {
                DispatchInfoChanged();
            }
        }

        void DispatchInfoChanged()
        {
            // Nothing is sent before initialization finishes.
            if (!initialized)
            {
                return;
            }
            Information info;
            lock (syncInformation)
            {
                // The clone is taken under the lock, so listeners get a consistent snapshot that
                // later handlers cannot change.
                info = information.DeepClone() as Information;
            }
            // CompareExchange with null and null only reads the delegate field atomically. The
            // local copy stays valid if a listener unsubscribes before the invoke.
            var temp = Interlocked.CompareExchange(ref InfoChanged, null, null);
            if (temp != null)
            {
                // Remote listeners are called on a pool thread so the handler that changed the
                // model does not wait on them.
                Task.Run(() =>
                {
                    try
                    {
                        temp(this, new Remoting.Types.InfoChangedEventArgs(info));
                    }
                    catch (Exception ex)
                    { 
                        Log.Error("Failed signaling InfoChanged remoted event",ex);
                        // The rethrown exception ends up in a task that nothing here awaits, so
                        // the log line is where the failure shows.
                        throw; 
                    }
                });
            }
        }

        void DispatchSettingsChangedAutonomously()
        {
            if (!initialized)
            {
                return;
            }
            Settings settings;
            // The settings are cloned while the monitor of the settingsAsyncLock object is held,
            // and listeners then receive that copy.
            lock (settingsAsyncLock)
            {
                settings = Settings.DeepClone() as Settings;
            }
            var temp = Interlocked.CompareExchange(ref SettingsChangedAutonomously, null, null);
            if (temp != null)
            {
                Task.Run(() =>
                {
                    try
                    {
                        temp(this, new SettingsChangedEventArgs(settings));
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Failed signaling SettingsChangedAutonomously remoted event", ex);
                        throw;
                    }
                });
            }
        }

        void DispatchStatisticsCreated(Statistics statistics)
        {
            // Unlike the other dispatchers this one has no initialized check, because the
            // statistics thread only starts after polling begins.
            var temp = Interlocked.CompareExchange(ref StatisticsCreated, null, null);
            if (temp != null)
            {
                Task.Run(() =>
                {
                    try
                    {
                        temp(this, new StatisticsCreatedEventArgs(statistics));
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Failed signaling StatisticsCreated remoted event", ex);
                        throw;
                    }
                });
            }
        }

        void DispatchLogChanged(Types.LogMessage logMessage)
        {
            // Double-checked test: the flag is read once without the lock and again inside it,
            // since init logging may end between the two reads.
            if (initLoggingInProgress)
            {
                lock (syncInitLog)
                {
                    if (initLoggingInProgress)
                    {
                        // The index is incremented before the insert, so each buffered message
                        // gets the next number in sequence. Buffered messages are kept in initLogs
                        // and are not raised through LogChanged.
                        initLogIndex++;
                        initLogs.InsertData(initLogIndex, logMessage);
                        return;
                    }    
                }
            }
            var temp = Interlocked.CompareExchange(ref LogChanged, null, null);
            if (temp != null)
            {
                Task.Run(() =>
                {
                    try
                    {
                        temp(this, new LogChangedEventArgs(logMessage));
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Failed signaling LogChanged remote event", ex);
                        throw;
                    }
                });
            }
        }
    }
}
