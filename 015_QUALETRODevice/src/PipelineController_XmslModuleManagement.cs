/*
 * Runs a background loop, once per second, that watches the host names used by SRT streamers in
 * caller or rendezvous mode and reapplies the pipeline when the DNS addresses resolved for one of
 * them change. Each pass holds pipelineChangeAsyncLock, deep-clones pipelinePassedToApply and
 * prunes ipInfoByHostName of names no streamer uses. It then resolves each started streamer's host
 * name as IPv4 or IPv6 and compares the result with the cached list. A host seen for the first
 * time only stores a baseline. A changed list updates the cache and sets IPRecentlyChanged, then
 * triggers ApplyChangesInternal with the clone and UpdateSettingsChangedAutonomously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using QUALETRO.Types;
using Utilities.Internal.Shared;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        /// <summary>
        /// Starts a background thread that will monitor SRT Unicast address availability
        /// </summary>
        /// <param name="cancelToken"></param>
        private async void StartSrtUnicastIPChangeMonitorThread(CancellationToken cancelToken)
        {
            Log.Debug("[PipelineController/SrtUnicast monitoring] Starting...");
            try{
            while(true)
            {
                // Cancellation is checked before waiting on the lock; the exception is swallowed
                // by the outer handler, so the loop just ends.
                cancelToken.ThrowIfCancellationRequested();
                // Shared with the recording scheduler loop, so the two loops never clone or
                // reapply the pipeline at the same time.
                using (await this.pipelineChangeAsyncLock.LockAsync())
                {
                    try
                    {
                        var pipeline = this.pipelinePassedToApply;
                        if (pipeline != null)
                        {
                            bool needToApplyPipeline = false;
                            // Nothing in the clone is edited here; it serves as the pipeline to
                            // reapply when a resolved address has changed.
                            var newPipeline = pipeline.DeepClone() as Pipeline;
                            if (newPipeline.Modules.Any(m => m is Streamer<SRTSettings>))
                            {
                                IEnumerable<Streamer<SRTSettings>> streamers =
                                    newPipeline.Modules.Where(m => m is Streamer<SRTSettings>).Cast<Streamer<SRTSettings>>();
                                // Entries whose key equals no streamer's UnicastAddress are
                                // removed, so if that name is used again it starts from a fresh
                                // baseline without triggering a reapply.
                                lock (this.ipInfoByHostNameLock)
                                {
                                    // Keys are collected first and removed afterwards because a
                                    // Dictionary cannot be modified while it is being enumerated.
                                    var removeList = new List<string>();
                                    foreach (var kvp in this.ipInfoByHostName)
                                    {
                                        var found = false;
                                        foreach (var streamerx in streamers)
                                        {
                                            if(streamerx.Settings.UnicastAddress==kvp.Key)
                                                found = true;
                                        }

                                        if (!found)
                                        {
                                            removeList.Add(kvp.Key);
                                        }
                                    }

                                    foreach (var name in removeList)
                                    {
                                        this.ipInfoByHostName.Remove(name);
                                    }
                                }

                                foreach (Streamer<SRTSettings> streamer in streamers)
                                {
                                    cancelToken.ThrowIfCancellationRequested();
                                    // Only caller and rendezvous streamers set to Start are
                                    // resolved; any other streamer still keeps its address's cache
                                    // entry alive through the pruning above.
                                    if (streamer is {Settings: {SrtMode: SrtProtocolType.Caller} } ||
                                        streamer is {Settings: {SrtMode: SrtProtocolType.Rendezvous}})
                                    {
                                        if (streamer.Settings.UserAction == Types.UserAction.Start)
                                        {
                                        //we have to try to find all IPv4 or all IPv6 addresses for the host
                                        var isIPv6 = streamer.Settings.IsNetworkInterfaceIPv6;
                                        // An empty host name means there is nothing to resolve for
                                        // this streamer.
                                        var relevantHostName = GetUnicastHostNameFromSrtSettings(streamer);
                                        if (relevantHostName != string.Empty)
                                        {
                                            string[] addresses;
                                            // The address family follows IsNetworkInterfaceIPv6,
                                            // so only addresses of that one family are looked up
                                            // and compared.
                                            if (isIPv6)
                                            {
                                                if (DnsHostLookupHelper.TryGetHostAddressesIPv6(relevantHostName, out addresses) == false)
                                                {
                                                    // A failed lookup is only logged here; what happens
                                                    // next depends on the check of addresses under the
                                                    // lock.
                                                    Log.Debug($"DNS lookup failed for {relevantHostName}");
                                                }
                                            }
                                            else
                                            {
                                                if (DnsHostLookupHelper.TryGetHostAddressesIPv4(relevantHostName, out addresses) == false)
                                                {
                                                    Log.Debug($"DNS lookup failed for {relevantHostName}");
                                                }
                                            }
                                            
                                            lock (this.ipInfoByHostNameLock)
                                            {
                                                // A null or empty result leaves the cache entry
                                                // unchanged, so a failed lookup never counts as an
                                                // address change.
                                                if (addresses != null && addresses.Length > 0)
                                                {
                                                    if (this.ipInfoByHostName.TryGetValue(relevantHostName, out var ipInfo))
                                                    {
                                                        // The comparison is by count and then position by
                                                        // position, so order matters: a cached [A, B]
                                                        // against a new [B, A] counts as changed and
                                                        // triggers a reapply.
                                                        var addressesHaveNotChanged =
                                                            addresses.Length == ipInfo.LastKnownIPAddresses.Length;
                                                        if (addressesHaveNotChanged)
                                                        {
                                                            for (int i = 0; i < addresses.Length; i++)
                                                            {
                                                                if (string.Compare(addresses[i],
                                                                    ipInfo.LastKnownIPAddresses[i]) != 0)
                                                                {
                                                                    addressesHaveNotChanged = false;
                                                                }
                                                            }
                                                        }

                                                        if (addressesHaveNotChanged == false)
                                                        {
                                                            needToApplyPipeline = true;
                                                            ipInfo.LastKnownIPAddresses = addresses;
                                                            // IPRecentlyChanged is only ever set by this loop,
                                                            // never cleared.
                                                            ipInfo.IPRecentlyChanged = true;
                                                            // Stores the updated entry back under the same host
                                                            // name.
                                                            this.ipInfoByHostName[relevantHostName] = ipInfo;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A host seen for the first time only records its
                                                        // addresses as the baseline; no reapply is
                                                        // requested.
                                                        var ipInfoVal =
                                                            new UnicastHostNameToIPInfo(relevantHostName,
                                                                addresses);
                                                        this.ipInfoByHostName.Add(relevantHostName,
                                                            ipInfoVal);
                                                    }
                                                }
                                            }
                                        }
                                        }
                                    }
                                }
                            }

                            // Only an address change leads here; the unedited clone is reapplied
                            // while the async lock is still held.
                            if (needToApplyPipeline)
                            {
                                cancelToken.ThrowIfCancellationRequested();
                                this.ApplyChangesInternal(newPipeline,
                                    this.localPreviewPassedToApply,
                                    null, null, true,
                                    this.isRecordingSupported,
                                    this.disableRecording,
                                    this.ethernetInterface1,
                                    this.ethernetInterface2);

                                // Listeners get the same clone that was reapplied.
                                this.UpdateSettingsChangedAutonomously?.Invoke(this,
                                    new UpdatePipelineEventArgs(newPipeline));
                            }
                        }
                    }
                    catch (InvalidOperationException e)
                    {
                        // An InvalidOperationException drops this pass; the loop continues after
                        // the usual delay.
                        Log.Debug(
                            $"[PipelineController/RecordingScheduler](EXCEPTION) Recorders collection changed.",
                            e);
                    }
                }
                
                if(cancelToken.IsCancellationRequested)
                    break;

                // The delay does not take the token, so a cancellation during it is seen at the
                // next pass, up to about one second later.
                await Task.Delay(1000);
            }
            }
            catch(OperationCanceledException){}
            finally
            {
                // Runs however the loop ends, including by cancellation.
                Log.Debug("[PipelineController/RecordingScheduler] Task exiting...");
            }
        }
    }
}
