/*
 * Tracks units on the network by passing messages through one internal queue: adding a unit posts
 * a detection message, and a background thread takes each message off the queue and starts the
 * matching async handler without awaiting it. A detection handler contacts the unit until it has a
 * presence verdict, posts a presence message and then posts itself again. The presence handler
 * records changes per unit, starts context retrieval when a unit appears and forwards changes to
 * the caller's queue. Two lock-guarded dictionaries keyed by uuid hold each unit's cancellation
 * sources, and removing a unit or disposing cancels them, which ends that unit's cycle. A second
 * thread collects finished handler tasks, and Initialize must run first because it sets the
 * caller's queue and starts both threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Maevex.WebServiceModel;
using Nito.AsyncEx;
using ServiceStack;
using QUALETRO.WebServiceModel;
using QUALETRO.Types;

using ContextRequest = QUALETRO.WebServiceModel.ContextRequest;

namespace TallaBex.Internal
{
    internal sealed partial class ContextAndPresenceMonitor : IDisposable
    {
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(ContextAndPresenceMonitor));
        static readonly TimeSpan LongCallThreshold = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Runs the dispatch loop that takes items off progressQueue; started by Initialize and
        /// joined by Dispose.
        /// </summary>
        private Thread monitoringThread;
        /// <summary>
        /// Periodically collects handler tasks from unawaitedTasksList once they have finished;
        /// joined by Dispose after the monitoring thread.
        /// </summary>
        private Thread cleanupUnawaitedTasksThread;
        // This queue is used to post monitoring objects (this gives a way to spread presence and context tasks by serializing them!)
        private AsyncProducerConsumerQueue<object> progressQueue = new AsyncProducerConsumerQueue<object>();
        /// <summary>
        /// Set by Initialize; the presence handler posts a MonitoringProgressInfo here each time a
        /// unit's presence changes or is first known.
        /// </summary>
        private AsyncProducerConsumerQueue<MonitoringProgressInfo> callerProgressQueue;

        // Context-agnostic lock (no awaits while locked!)
        private AsyncLock detectionDataDictionaryAsyncLock = new AsyncLock();
        /// <summary>
        /// Holds one entry per tracked uuid, added by AddUnitAsync. LastKnownUri is used for the
        /// host comparison, and the CTS token travels in every detection, presence and context
        /// message for that unit. The CTS is never null in this dictionary, so Dispose calls it
        /// without null checks.
        /// </summary>
        private Dictionary<string, LastPresenceWithCTS> detectionDataDictionary = new Dictionary<string, LastPresenceWithCTS>();

        // Context-agnostic lock (no awaits while locked!)
        private AsyncLock presenceDataDictionaryAsyncLock = new AsyncLock();
        /// <summary>
        /// Holds one entry per uuid, created by the presence handler on the first verdict.
        /// LastKnownUri is always null here. CTS controls context retrieval and is set to null when
        /// the unit goes absent, which is why other code calls it with ?. in places.
        /// </summary>
        private Dictionary<string, LastPresenceWithCTS> presenceDataDictionary = new Dictionary<string, LastPresenceWithCTS>();

        private AsyncLock unawaitedTasksListAsyncLock = new AsyncLock();
        /// <summary>
        /// Holds handler tasks started by the monitoring thread; the cleanup thread disposes them
        /// once they are done and logs any fault, so no task exception goes unobserved.
        /// </summary>
        private List<Task> unawaitedTasksList = new List<Task>();

        private readonly static Action<object> CancellationAction = (obj => (obj as TaskCompletionSource<bool>).TrySetResult(true));
        /// <summary>
        /// Cancelled and disposed by the monitoring thread as it exits, which cuts short the
        /// cleanup thread's one-second wait between sweeps.
        /// </summary>
        private CancellationTokenSource disposeCTS = new CancellationTokenSource();

        /// <summary>
        /// Lets Dispose do its work only on the first call.
        /// </summary>
        private bool isDisposed = false;

        public ContextAndPresenceMonitor()
        {
        }

        // Callers register the queue in which they want to receive presence notifications, i.e. SignalVu-Rest or standalone Monitoring class
        public void Initialize(AsyncProducerConsumerQueue<MonitoringProgressInfo> callerProgressQueue)
        {
            // Captured by both thread lambdas: set by the monitoring thread on exit, and read by
            // the cleanup loop to know when it may stop.
            bool isCompleted = false;
            CancellationToken disposeToken = disposeCTS.Token;

            this.callerProgressQueue = callerProgressQueue;

            // Start monitoring thread 
            monitoringThread = new Thread(
                () =>
                {
                    try
                    {
                        // isCompleted is only set in the finally below, so this loop ends through
                        // an exception from Dequeue or a handler launch.
                        while (isCompleted == false)
                        {
                            Task tempTask=null;
                            
                            // Blocks until an object is available
                            object item = progressQueue.Dequeue();
                            
                            DetectionProgressInfo detection = item as DetectionProgressInfo;
                            PresenceProgressInfo presence = item as PresenceProgressInfo;
                            ContextProgressInfo context = item as ContextProgressInfo;

                            // Presence is tested before detection because PresenceProgressInfo and
                            // ContextProgressInfo both derive from DetectionProgressInfo, so they
                            // would also pass the detection cast; testing detection first would
                            // send every message to the detection handler.
                            if (presence != null)
                            {
                                // The handler is not awaited here. It runs synchronously up to its
                                // first incomplete await, then the thread moves on to the next
                                // item, so handlers for many units run concurrently.
                                tempTask = HandlePresenceProgressInfoAsync(presence);
                            }
                            else if (context != null)
                            {
                                tempTask = HandleContextProgressInfoAsync(context);
                            }
                            else if (detection != null)
                            {
                                tempTask = HandleDetectionProgressInfoAsync(detection);
                            }
                            else
                            {
                                // An item of any other type is logged and dropped; tempTask stays
                                // null, so nothing is tracked.
                                Log.Error("An unknown progressInfo was in the queue", nameof(Initialize));
                            }

                            if (tempTask != null)
                            {
                                // Add this task to the list of unawaited tasks that need to be disposed at some point.
                                using (unawaitedTasksListAsyncLock.Lock())
                                {
                                    // Every task started here is tracked so that the cleanup
                                    // thread can later dispose it and log a fault; without this,
                                    // an exception would be lost.
                                    unawaitedTasksList.Add(tempTask);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Once Dispose has called CompleteAdding and the queue is empty, Dequeue
                        // throws InvalidOperationException. This is the normal way to shut down,
                        // so it is not logged, and neither is cancellation.
                        if ((e is InvalidOperationException == false) && (e is OperationCanceledException == false))
                        {
                            Log.Error(e, nameof(Initialize));
                        }
                    }
                    finally
                    {
                        // Runs on every exit path. It lets the cleanup loop finish once the list
                        // is drained and wakes it from its delay; the source is disposed here, so
                        // it must not be used afterwards.
                        isCompleted = true;
                        disposeCTS.Cancel();
                        disposeCTS.Dispose();
                    }
                });

            // Start disposal of old tasks thread
            cleanupUnawaitedTasksThread = new Thread(
                () =>
                {
                    // True only when the last sweep started with an empty list; together with
                    // isCompleted it decides when the loop ends.
                    bool isEmpty = false;

                    // The loop keeps running after the monitoring thread has finished until a
                    // sweep finds the list empty. For example, if two tasks are still running at
                    // shutdown, the loop repeats until both are collected and one more pass sees
                    // zero items.
                    while (isCompleted == false || isEmpty == false)
                    {
                        // If disposal of monitor has been received, we will still loop until the list is empty
                        isEmpty = false;

                        using (unawaitedTasksListAsyncLock.Lock())
                        {
                            if (unawaitedTasksList.Count > 0)
                            {
                                // The loop walks backwards so that RemoveAt(i) only shifts entries
                                // already visited, and none is skipped.
                                for (int i = unawaitedTasksList.Count - 1; i >= 0; --i)
                                {
                                    TaskStatus status = unawaitedTasksList[i].Status;

                                    // Tasks in any other status, such as running or waiting, stay
                                    // in the list for a later sweep.
                                    switch (status)
                                    {
                                        case TaskStatus.RanToCompletion:
                                        case TaskStatus.Canceled:
                                            {
                                                unawaitedTasksList[i].Dispose();
                                                unawaitedTasksList.RemoveAt(i);
                                                break;
                                            }
                                        case TaskStatus.Faulted:
                                            {
                                                try
                                                {
                                                    // For a faulted task, Wait rethrows the fault
                                                    // wrapped in an AggregateException, which is caught
                                                    // and logged; this also marks the exception as
                                                    // observed.
                                                    unawaitedTasksList[i].Wait();
                                                }
                                                catch (Exception e)
                                                {
                                                    Log.Error(e, nameof(Initialize));
                                                }
                                                finally
                                                {
                                                    unawaitedTasksList[i].Dispose();
                                                    unawaitedTasksList.RemoveAt(i);
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                            else
                            {
                                // This is only reached when the list was empty at the start of
                                // this sweep.
                                isEmpty = true;
                            }
                        }

                        // disposeCTS has already been disposed by the monitor thread once it is
                        // cancelled. So its token is read once before the threads start.
                        if (disposeToken.IsCancellationRequested == false)
                        {
                            try
                            {
                                // Waits one second between sweeps. Once disposeToken is cancelled,
                                // the wait ends at once with OperationCanceledException, which is
                                // swallowed, and later passes skip the wait.
                                Task.Delay(1000).Wait(disposeToken);
                            }
                            catch (OperationCanceledException)
                            {
                            }
                        }
                    }
                });

            monitoringThread.Name = "UnitMonitor";
            // Background threads do not keep the process alive if Dispose is never called.
            monitoringThread.IsBackground = true;
            monitoringThread.Start();

            cleanupUnawaitedTasksThread.Name = "CleanUpTasks";
            cleanupUnawaitedTasksThread.IsBackground = true;
            cleanupUnawaitedTasksThread.Start();
        }

        /// <summary>
        /// Checks urn, then uuid, then uri, and returns NullParameter for the first one that is
        /// invalid. It returns SuccessNoChange when the uuid is already tracked on the same host,
        /// and Success when it starts new monitoring.
        /// </summary>
        public async Task<Result> AddUnitAsync(string uuid, Uri uri, string urn)
        {
            if (String.IsNullOrWhiteSpace(urn))
            {
                string statusDescription = "URN is null, empty, or contains white spaces.";
                return new Result(ResultValue.NullParameter, nameof(AddUnitAsync), statusDescription);
            }

            if (String.IsNullOrWhiteSpace(uuid))
            {
                string statusDescription = "UUID is null, empty, or contains white spaces.";
                return new Result(ResultValue.NullParameter, nameof(AddUnitAsync), statusDescription);
            }

            if (uri == null)
            {
                string statusDescription = "URI is null.";
                return new Result(ResultValue.NullParameter, nameof(AddUnitAsync), statusDescription);
            }

            Result result = new Result(ResultValue.SuccessNoChange);

            // Both locks are taken in the same order, detection then presence, as in
            // RemoveUnitAsync and Dispose.
            using (await detectionDataDictionaryAsyncLock.LockAsync().ConfigureAwait(false))
            using (await presenceDataDictionaryAsyncLock.LockAsync().ConfigureAwait(false))
            {
                bool needAddUnit = false;

                if (detectionDataDictionary.ContainsKey(uuid) == false)
                {
                    needAddUnit = true;
                }
                else
                {
                    var detectionEntry = detectionDataDictionary[uuid];

                    if (detectionEntry.LastKnownUri.Host != uri.Host)
                    {
                        Log.DebugFormat("{0}{1} [Monitoring]{1}{2}{1}Canceling existing monitoring object", Log.GetCallSite(nameof(AddUnitAsync)), Log.Separator, uuid);

                        // Cancelling the old token ends the old detection cycle. Its next queue
                        // post or lock wait throws, so the task ends and is collected.
                        detectionEntry.CTS.Cancel();
                        detectionEntry.CTS.Dispose();

                        detectionDataDictionary.Remove(uuid);

                        LastPresenceWithCTS presenceEntry;

                        if (presenceDataDictionary.TryGetValue(uuid, out presenceEntry))
                        {
                            // The presence CTS may be null after the unit was last seen going
                            // absent, hence the null-conditional calls.
                            presenceEntry.CTS?.Cancel();
                            presenceEntry.CTS?.Dispose();

                            presenceDataDictionary.Remove(uuid);
                        }

                        needAddUnit = true;
                    }
                }

                if (needAddUnit)
                {
                    // The token of this source is carried by every message the new cycle produces,
                    // so cancelling it stops detection and presence handling for this unit.
                    var cts = new CancellationTokenSource();

                    // Create the LastPresenceWithCTS
                    detectionDataDictionary.Add(uuid, new LastPresenceWithCTS(false, uri, cts));

                    // Start monitoring task and presence/context progress handling task
                    await progressQueue.EnqueueAsync(new DetectionProgressInfo(uuid, uri, urn, cts.Token)).ConfigureAwait(false);

                    result = new Result(ResultValue.Success);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns NullParameter for a blank uuid, SuccessNoChange for an unknown uuid, and Success
        /// after removing and cancelling its entries. A presence entry is only looked at when a
        /// detection entry existed.
        /// </summary>
        public async Task<Result> RemoveUnitAsync(string uuid)
        {
            if (String.IsNullOrWhiteSpace(uuid))
            {
                string statusDescription = "uuid is null, empty or contains white spaces";
                return new Result(ResultValue.NullParameter, nameof(RemoveUnitAsync), statusDescription);
            }

            Result result = new Result(ResultValue.SuccessNoChange);

            using (await detectionDataDictionaryAsyncLock.LockAsync().ConfigureAwait(false))
            using (await presenceDataDictionaryAsyncLock.LockAsync().ConfigureAwait(false))
            {
                LastPresenceWithCTS detectionEntry;
                if (detectionDataDictionary.TryGetValue(uuid, out detectionEntry))
                {
                    detectionDataDictionary.Remove(uuid);

                    // Each source is cancelled before being disposed so that tasks holding its
                    // token see the cancellation.
                    if (detectionEntry.CTS != null)
                    {
                        detectionEntry.CTS.Cancel();
                        detectionEntry.CTS.Dispose();
                    }

                    LastPresenceWithCTS presenceEntry;
                    if (presenceDataDictionary.TryGetValue(uuid, out presenceEntry))
                    {
                        presenceDataDictionary.Remove(uuid);

                        if (presenceEntry.CTS != null)
                        {
                            presenceEntry.CTS.Cancel();
                            presenceEntry.CTS.Dispose();
                        }
                    }

                    result = new Result(ResultValue.Success);
                }
            }

            return result;
        }

        /// <summary>
        /// Under both locks, it cancels every unit's sources, clears the dictionaries and completes
        /// the queue, then waits for both threads to exit. The monitoring thread stops once Dequeue
        /// finds the queue completed and empty.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed == false)
            {
                using (detectionDataDictionaryAsyncLock.Lock())
                using (presenceDataDictionaryAsyncLock.Lock())
                {
                    foreach (KeyValuePair<string, LastPresenceWithCTS> pair in detectionDataDictionary)
                    {
                        pair.Value.CTS.Cancel();
                        pair.Value.CTS.Dispose();
                    }

                    foreach (KeyValuePair<string, LastPresenceWithCTS> pair in presenceDataDictionary)
                    {
                        pair.Value.CTS?.Cancel();
                        pair.Value.CTS?.Dispose();
                    }

                    detectionDataDictionary.Clear();
                    presenceDataDictionary.Clear();

                    // After this, Dequeue throws once the remaining items are taken, which ends
                    // the monitoring loop; any queue post after this point throws instead.
                    progressQueue.CompleteAdding();

                    monitoringThread.Join();
                    cleanupUnawaitedTasksThread.Join();
                }

                isDisposed = true;
            }
        }

        #region WorkerTasks

        /// <summary>
        /// Calls the unit once per second, each call limited to three seconds. The loop stops as
        /// soon as it has a verdict, posts a presence message, then posts the same detection
        /// message again, so the handler runs again as a fresh cycle until the unit's token is
        /// cancelled.
        /// </summary>
        private async Task HandleDetectionProgressInfoAsync(DetectionProgressInfo detectionProgressInfo)
        {
            // If the unit was removed while this message was queued, the method throws here, the
            // task ends as Canceled, and the cleanup thread disposes it.
            detectionProgressInfo.MonitoringCancelToken.ThrowIfCancellationRequested();

            string unitTypeUrn = detectionProgressInfo.Urn;
            string uuid = detectionProgressInfo.Uuid;
            Uri uri = detectionProgressInfo.Uri;

            TimeSpan maxCallDuration = TimeSpan.FromSeconds(3);
            bool isPresent = false;
            bool notifyProgressDone = false;
            // This counter is local, so it restarts at zero on every run of the handler.
            int consecutiveFailureCount = 0;
            TimeSpan contactFrequency = TimeSpan.FromSeconds(1);

            // A new lifetime scope per run resolves a contact client chosen by URN, and disposes
            // it when the run ends.
            using (ILifetimeScope scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IUnitContactClient contactClient = scope.Resolve<IUnitContactClient>(new NamedParameter("urn", unitTypeUrn));

                try
                {
                    // The loop ends after one presence post, or when the unit is cancelled.
                    while (notifyProgressDone == false && 
                           detectionProgressInfo.MonitoringCancelToken.IsCancellationRequested == false)
                    {
                        bool contactSucceeded = false;
                        
                        ///////////////////////////////////////////////////////////////////
                        // Send contact request
                        ///////////////////////////////////////////////////////////////////
                        
                        try
                        {
                            // The linked token fires after three seconds or when the unit is
                            // cancelled, whichever comes first.
                            using (var timeoutCancelSource = new CancellationTokenSource(maxCallDuration))
                            using (var linkedCancelSource = CancellationTokenSource.CreateLinkedTokenSource(detectionProgressInfo.MonitoringCancelToken, timeoutCancelSource.Token))
                            {
                                Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}Calling ContactUnitAsync", Log.GetCallSite(nameof(HandleDetectionProgressInfoAsync)), Log.Separator, uuid);
                               
                                UnitPresenceEntry presence = await contactClient.ContactUnitAsync(unitTypeUrn, uri, linkedCancelSource.Token).ConfigureAwait(false);

                                Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}ContactUnitAsync completed", Log.GetCallSite(nameof(HandleDetectionProgressInfoAsync)), Log.Separator, uuid);
                                
                                // For the first URN kind, the presence flag alone decides; for the
                                // others, the reported uuid must also match the one being
                                // monitored.
                                if (presence.UnitTypeUrn == UnitURN.Maevex1)
                                {
                                    // Maevex provides context with HTTP requests, contact did not succeed if webservice gets back

                                    contactSucceeded = presence.PresentOnNetwork;
                                }
                                else
                                {
                                    // QUALETRO provides context through gRPC mechanism. This is WAY more efficient than a webservice-only mechanism.
                                    // Context and presence are linked, and an update of the context implies an update of the presence.
                                    // If QUALETRO has reset its protobuf connection or gRPC connection, the QUALETRO server will not listen to UDP packets, so the PresentOnNetwork flag will go false.
                                    // However, as long as presenceEntry.PresentOnNetwork is false, the Monitoring class will try to detect the unit by calling ContactUnitAsync.
                                    //
                                    // This means the presenceEntry.PresentOnNetwork flag will FLAP and stay set to true forever
                                    // To overcome this behaviour the CS needs to successfully call ContactUnitAsync AND presenceEntry.PresentOnNetwork needs to be true AND have the correct Uuid
                                    // This way, a Monarch would not lock itself in those conditions
                                    
                                    contactSucceeded = presence.PresentOnNetwork && uuid == presence.Uuid;
                                }
                            }
                        }
                        catch (OperationCanceledException)
                        {
                            // Cancellation of the unit is passed on to the outer catch and ends
                            // the run; otherwise the linked token fired because of the timeout,
                            // which counts as a failed contact.
                            detectionProgressInfo.MonitoringCancelToken.ThrowIfCancellationRequested();

                            Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}ContactUnitAsync timed-out", Log.GetCallSite(nameof(HandleDetectionProgressInfoAsync)), Log.Separator, uuid);
                        }
                        catch (Exception e)
                        {
                            // Any other error from the call is logged at debug level and counts as
                            // a failed contact.
                            Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}ContactUnitAsync threw an exception: {3}", Log.GetCallSite(nameof(HandleDetectionProgressInfoAsync)), Log.Separator, uuid, e.Message);
                        }

                        ///////////////////////////////////////////////////////////////////
                        // UPDATE STATE!
                        ///////////////////////////////////////////////////////////////////
                        bool notifyProgress = false;
                        
                        // A single success gives a present verdict at once, for example on the
                        // very first attempt.
                        if (contactSucceeded == true)
                        {
                            // Reset consecutive contact failure counter
                            consecutiveFailureCount = 0;

                            Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}Unit contact succeeded", Log.GetCallSite(nameof(HandleDetectionProgressInfoAsync)), Log.Separator, uuid);

                            // report unit presence, change if the unit was previously MIA
                            isPresent = true;
                            notifyProgress = true;
                        }
                        else
                        {
                            Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}Unit contact failed", Log.GetCallSite(nameof(HandleDetectionProgressInfoAsync)), Log.Separator, uuid);

                            // Absence needs three failures in a row within one run. For example,
                            // fail, fail, fail raises the count to 1, 2, 3, and the third sets the
                            // absent verdict. A success in between resets the count to 0.
                            if (++consecutiveFailureCount == 3)
                            {
                                // Unit not found 3 consecutive times, we consider it MIA
                                Log.DebugFormat("{0}{1}[Monitoring]{1}{2}{1}Unit contact failed - considered lost", Log.GetCallSite(nameof(HandleDetectionProgressInfoAsync)), Log.Separator, uuid);
                                isPresent = false;
                                notifyProgress = true;
                            }
                        }

                        if (notifyProgress == true)
                        {
                            // This is queued with the unit's token, so a unit removed while the
                            // post is pending ends the run here through cancellation.
                            await progressQueue.EnqueueAsync(new PresenceProgressInfo(detectionProgressInfo, isPresent), detectionProgressInfo.MonitoringCancelToken).ConfigureAwait(false);
                            notifyProgressDone = true;
                        }

                        // The one-second delay also runs after a verdict, so each run lasts at
                        // least one second before the message is posted again.
                        await Task.Delay(contactFrequency, detectionProgressInfo.MonitoringCancelToken).ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception e)
                {
                    // Other errors are logged, and execution still falls through to post the
                    // message again, so monitoring goes on.
                    Log.Error(e, nameof(HandleDetectionProgressInfoAsync));
                }
            }

            // Posting the message again restarts detection through the monitoring thread. If the
            // token is already cancelled, this throws, the task ends as Canceled, and the cycle
            // stops.
            await progressQueue.EnqueueAsync(detectionProgressInfo, detectionProgressInfo.MonitoringCancelToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Records the presence verdict per uuid under the presence lock. When the unit goes
        /// present it starts context retrieval with a new source, and when it goes absent it
        /// cancels that source. It notifies the caller only when the status is first known or has
        /// changed.
        /// </summary>
        async Task HandlePresenceProgressInfoAsync(PresenceProgressInfo presenceProgressInfo)
        {
            presenceProgressInfo.MonitoringCancelToken.ThrowIfCancellationRequested();

            bool reportProgress = false;

            // The lock wait uses the unit's token, so a removed unit gives up waiting instead of
            // updating state.
            using (await presenceDataDictionaryAsyncLock.LockAsync(presenceProgressInfo.MonitoringCancelToken).ConfigureAwait(false))
            {
                presenceProgressInfo.MonitoringCancelToken.ThrowIfCancellationRequested();

                LastPresenceWithCTS oldPresenceData;

                if (presenceDataDictionary.TryGetValue(presenceProgressInfo.Uuid, out oldPresenceData))
                {
                    // A verdict equal to the stored one changes nothing. For example, present
                    // followed by present sends a single notification.
                    if (oldPresenceData.IsPresentOnNetwork != presenceProgressInfo.IsPresentOnNetwork)
                    {
                        oldPresenceData.IsPresentOnNetwork = presenceProgressInfo.IsPresentOnNetwork;

                        if (presenceProgressInfo.IsPresentOnNetwork)
                        {
                            // This new source controls the context retrieval started here; the
                            // absent branch cancels it and sets it to null.
                            oldPresenceData.CTS = new CancellationTokenSource();

                            // Enqueue ContextProgressInfo asynchronously. 
                            await progressQueue.EnqueueAsync(new ContextProgressInfo(presenceProgressInfo, oldPresenceData.CTS.Token), presenceProgressInfo.MonitoringCancelToken).ConfigureAwait(false);
                        }
                        else
                        {
                            // Cancel the CTS, to signal the HandleContextProgressInfoAsync.retrieveContext task to stop processing network messages.
                            if (oldPresenceData.CTS != null)
                            {
                                oldPresenceData.CTS.Cancel();
                                oldPresenceData.CTS.Dispose();
                                oldPresenceData.CTS = null;
                            }
                        }

                        // We are 100% sure the status changed. Post a notification
                        reportProgress = true;
                    }
                    // else => Notify the upper layer only if the status changed
                    // We can't simply send a notification everytime we get the same status.
                }
                else
                {
                    // The first verdict for a uuid always creates a context source, even when the
                    // unit is absent; context is only requested when the unit is present.
                    oldPresenceData = new LastPresenceWithCTS(presenceProgressInfo.IsPresentOnNetwork, null, new CancellationTokenSource());

                    presenceDataDictionary.Add(presenceProgressInfo.Uuid, oldPresenceData);

                    reportProgress = true;

                    if (presenceProgressInfo.IsPresentOnNetwork == true)
                    {
                        // Enqueue ContextProgressInfo asynchronously.
                        await progressQueue.EnqueueAsync(new ContextProgressInfo(presenceProgressInfo, oldPresenceData.CTS.Token), presenceProgressInfo.MonitoringCancelToken).ConfigureAwait(false);
                    }
                    // else, no need to get the context because the unit is not available
                }
            }

            // The caller is notified outside the lock, using the uri from the detection message
            // and null for the last two values.
            if (reportProgress == true)
            {
                // Enqueue a MonitoringProgressInfo to the SignalVu client.
                await callerProgressQueue.EnqueueAsync(new MonitoringProgressInfo(presenceProgressInfo.Uuid, presenceProgressInfo.IsPresentOnNetwork, presenceProgressInfo.Uri, null, null), presenceProgressInfo.MonitoringCancelToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Never throws. On success it returns the context with DelayBeforeCallingAgain false and
        /// Responsiveness Unknown. On any exception it returns a null Context, asks for a delay and
        /// sets Responsiveness by the kind of failure.
        /// </summary>
        async Task<RetrieveContextAsyncTaskResponse> RetrieveContextAsyncTask(string uuid, IContextRetriever contextRetriever, CancellationToken cancelToken)
        {
            RetrieveContextAsyncTaskResponse response = new RetrieveContextAsyncTaskResponse();

            try
            {
                response.Context = await contextRetriever.RetrieveNewContextAsync(cancelToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                WebServiceException webServiceEx = ex as WebServiceException;
                WebException webEx = ex as WebException;

                // 503 = Service Unavailable
                // 502 = Bad Gateway
                if ((webServiceEx != null) && ((webServiceEx.StatusCode == 503) || (webServiceEx.StatusCode == 502)))
                {
                    Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}Context retrieval - server returned HTTP {2} - {3}", Log.GetCallSite(nameof(RetrieveContextAsyncTask)), Log.Separator, uuid, webServiceEx.StatusCode, webServiceEx.StatusDescription);

                    response.DelayBeforeCallingAgain = true;
                    response.Responsiveness = UnitResponsiveness.SlowToRespond;
                }
                else
                {
                    //connection error, i.e: no route to host, or connection refused
                    response.DelayBeforeCallingAgain = true;
                    // Every other exception, including a cancellation caught by this catch, is
                    // marked InError.
                    response.Responsiveness = UnitResponsiveness.InError;

                    StringBuilder builder = new StringBuilder();

                    Exception currentException = ex;

                    // The messages of the exception and all its inner exceptions are joined for
                    // the log. For example, an outer "A" with inner "B" gives "A - B".
                    do
                    {
                        builder.Append(currentException.Message);

                        currentException = currentException.InnerException;

                        if (currentException != null)
                        {
                            builder.Append(" - ");
                        }
                    }
                    while (currentException != null);

                    Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}await GetAsync threw an exception: {3}", Log.GetCallSite(nameof(RetrieveContextAsyncTask)), Log.Separator, uuid, builder.ToString());
                }
            }

            return response;
        }

        #endregion

        /// <summary>
        /// Base message put on the queue: it identifies the unit and carries the unit's monitoring
        /// token, which its subclasses copy, so that one cancellation stops every message of that
        /// unit.
        /// </summary>
        class DetectionProgressInfo
        {
            public DetectionProgressInfo(string uuid, Uri uri, string urn, CancellationToken monitoringCancelToken)
            {
                this.Uuid = uuid;
                this.Uri = uri;
                this.Urn = urn;
                this.MonitoringCancelToken = monitoringCancelToken;
            }

            /// <summary>
            /// Copies all four values from an existing message, so derived messages keep the same
            /// identity and the same monitoring token.
            /// </summary>
            protected DetectionProgressInfo(DetectionProgressInfo detectionProgressInfo) : this(detectionProgressInfo.Uuid, detectionProgressInfo.Uri, detectionProgressInfo.Urn, detectionProgressInfo.MonitoringCancelToken)
            {
            }

            public string Uuid { get; private set; }
            public Uri Uri { get; private set; }
            public string Urn { get; private set; }
            public CancellationToken MonitoringCancelToken { get; private set; }
        }

        /// <summary>
        /// Carries one presence verdict from the detection handler to the presence handler.
        /// </summary>
        class PresenceProgressInfo : DetectionProgressInfo
        {
            public PresenceProgressInfo(DetectionProgressInfo detectionProgressInfo, bool isPresentOnNetwork) : base(detectionProgressInfo)
            {
                IsPresentOnNetwork = isPresentOnNetwork;
            }

            public bool IsPresentOnNetwork { get; private set; }
        }

        /// <summary>
        /// Starts context retrieval for a present unit. Besides the monitoring token, it carries a
        /// second token from the presence entry, which is cancelled when the unit goes absent.
        /// </summary>
        class ContextProgressInfo : DetectionProgressInfo
        {
            public ContextProgressInfo(DetectionProgressInfo detectionProgressInfo, CancellationToken contextRetrievalCancellationToken) : base(detectionProgressInfo)
            {
                this.ContextRetrievalCancellationToken = contextRetrievalCancellationToken;

                // The type of request holding the marks depends on the URN; for any other URN,
                // RetrieveContextMarks stays null.
                if (detectionProgressInfo.Urn == UnitURN.Maevex1)
                {
                    RetrieveContextMarks = new Maevex.WebServiceModel.ContextRequest();
                }
                else if (detectionProgressInfo.Urn == UnitURN.QUALETRO || detectionProgressInfo.Urn == UnitURN.MonarchEdge)
                {
                    RetrieveContextMarks = new QUALETRO.WebServiceModel.ContextRequest();
                }
            }

            public CancellationToken ContextRetrievalCancellationToken { get; private set; }
            public Object RetrieveContextMarks { get; private set; }

            /// <summary>
            /// Copies marks field by field into the stored request, but only when the given object
            /// has the same request type as the stored one; otherwise nothing changes.
            /// </summary>
            public void UpdateRetrieveContextMarks(object retrieveContext)
            {
                var realContextRequest = retrieveContext as Maevex.WebServiceModel.ContextRequest;
                var sv2ContextRequest = retrieveContext as QUALETRO.WebServiceModel.ContextRequest;

                if (realContextRequest != null)
                {
                    var contextRequest = this.RetrieveContextMarks as Maevex.WebServiceModel.ContextRequest;

                    if (contextRequest != null)
                    {
                        contextRequest.BootMark = realContextRequest.BootMark;
                        contextRequest.GeneralMark = realContextRequest.GeneralMark;
                        contextRequest.InfoMark = realContextRequest.InfoMark;
                        contextRequest.SettingsMark = realContextRequest.SettingsMark;
                        contextRequest.StatisticsMark = realContextRequest.StatisticsMark;
                    }
                }
                else if (sv2ContextRequest != null)
                {
                    var contextRequest = this.RetrieveContextMarks as QUALETRO.WebServiceModel.ContextRequest;

                    if (contextRequest != null)
                    {
                        contextRequest.BootMark = sv2ContextRequest.BootMark;
                        contextRequest.DynamicSettingsMark = sv2ContextRequest.DynamicSettingsMark;
                        contextRequest.GeneralMark = sv2ContextRequest.GeneralMark;
                        contextRequest.InfoMark = sv2ContextRequest.InfoMark;
                        contextRequest.LogMark = sv2ContextRequest.LogMark;
                        contextRequest.SettingsMark = sv2ContextRequest.SettingsMark;
                        contextRequest.StatisticsMark = sv2ContextRequest.StatisticsMark;
                    }
                }
            }
        }

        /// <summary>
        /// Shared entry type for both dictionaries; the fields each one uses are described at those
        /// dictionary fields.
        /// </summary>
        class LastPresenceWithCTS
        {
            public LastPresenceWithCTS(bool isPresentOnNetwork, Uri lastKnownUri, CancellationTokenSource cts)
            {
                IsPresentOnNetwork = isPresentOnNetwork;
                LastKnownUri = lastKnownUri;
                CTS = cts;
            }

            public bool IsPresentOnNetwork { get; set; }
            public Uri LastKnownUri { get; set; }
            public CancellationTokenSource CTS { get; set; }
        }

        /// <summary>
        /// Result of one context request; the defaults shown describe a successful call.
        /// </summary>
        class RetrieveContextAsyncTaskResponse
        {
            public bool DelayBeforeCallingAgain { get; set; } = false;
            public UnitResponsiveness Responsiveness { get; set; } = UnitResponsiveness.Unknown;
            public object Context { get; set; } = null;
        }
    }
}
