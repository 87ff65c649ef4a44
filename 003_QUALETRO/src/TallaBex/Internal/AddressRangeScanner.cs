using Autofac;
using Autofac.Features.OwnedInstances;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TallaBex.Internal
{
    /// <summary>
    /// Defines a class that reaches out to all of the IP addresses in a given range to discover devices.
    /// </summary>
    internal partial class AddressRangeScanner
    {
        /// <summary>
        /// A logging instance for this class.
        /// </summary>
        private static readonly ILogger Log = LoggerManager.GetLogger(
            typeof(AddressRangeScanner));

        /// <summary>
        /// Defines a type that contains the processing entry for a single task.
        /// </summary>
        /// <remarks>
        /// Each task has data that is used to help with the processing of its abandonment (e.g. the cancellation of 
        /// the task, closing the connections, and disposing of the connections).  This entry provides a single 
        /// structure that contains these values.
        /// </remarks>
        internal class TaskProcessingEntry
        {
            /// <summary>
            /// Gets or sets the task.
            /// </summary>
            public Task<UnitPresenceEntry> Task { get; set; }

            /// <summary>
            /// Gets or sets the timeout cancellation token source.
            /// </summary>
            public CancellationTokenSource TimeoutTokenSource { get; set; }

            /// <summary>
            /// Gets or sets the linked cancellation token source.
            /// </summary>
            public CancellationTokenSource LinkedTokenSource { get; set; }

            /// <summary>
            /// Gets or sets the first contact client.
            /// </summary>
            public Owned<IUnitFirstContactClient> FirstContactClient { get; set; }
        }

        /// <summary>
        /// Scans the given IP address range for devices of the given urns given.  If a device is found then the 
        /// given <see cref="IProgress{T}"/> is called for each one.
        /// </summary>
        /// <param name="unitTypeUrns">The urns of the target unit types.</param>
        /// <param name="addressRange">The range to discover.</param>
        /// <param name="cancellationToken">Cancels the task, and any subsequent task requests.</param>
        /// <param name="unitContactMaxWait">Prevents any one unit from making this scan wait for too long.</param>
        /// <param name="maxConcurrentContactAttempts">The maximum number of concurrent unit contact attempts.</param>
        /// <param name="discoveryProgress">Allows reporting of per-unit discovery.</param>
        /// <param name="scanProgress">Allows reporting of progress during the scan.</param>
        /// <returns>Returns the total number of units that were discovered and processed.</returns>
        public static async Task<int> ScanAsync(
            List<string> unitTypeUrns,
            IEnumerable<Uri> addressRange,
            CancellationToken cancellationToken,
            TimeSpan unitContactMaxWait,
            int maxConcurrentContactAttempts,
            IProgress<UnitDiscoveryEntry> discoveryProgress,
            IProgress<UnitIPProgressInfo> scanProgress)
        {
            // Map the tasks and the data of the unit contact to their original progress state.
            var observedTasksAndData = new Dictionary<Task<UnitPresenceEntry>, TaskProcessingEntry[]>();
            // Records which address each contact task was started for, so a completed task can be
            // reported against its address. Entries are removed in step with observedTasksAndData
            // once the task has been processed.
            var taskAddresses = new Dictionary<Task<UnitPresenceEntry>, Uri>();
            var addressRangeEnum = addressRange.GetEnumerator();
            var moreToProcess = true;

            // Tallies of the responses for the final report.
            var unitDiscoveryResults = new List<UnitPresenceEntry>();
            var totalTasks = 0;
            var reportingFaultTasks = 0;
            var reportingCanceledTasks = 0;
            var reportingSuccessfulTasks = 0;
            while (moreToProcess || observedTasksAndData.Count > 0)
            {
                // Discover requests will occur on all IP addresses of IPV4 interfaces of the host (presumably there 
                // are several, depending on the number of adapter interfaces on the host that have IPV4 addresses).   
                // To ensure that we don't annoy devices (particularly ones with constrained resources like our HV210) 
                // we will artificially slow down the rate of contact by waiting for the responses of all previous 
                // attempts before beginning the next attempt.
                while (observedTasksAndData.Count > 0)
                {
                    // Wait for the first process of the group.
                    if (Log.IsDebugEnabled)
                        Log.Debug($"Awaiting the responses of all {observedTasksAndData.Count} tasks of the last sweep...");
                    // WhenAny returns as soon as one task finishes, and the loop around it repeats
                    // until the dictionary is empty, so the whole previous batch has completed
                    // before any new batch is started. A faulted or canceled task does not throw
                    // here; the loop below checks its state instead.
                    await Task.WhenAny(observedTasksAndData.Keys).ConfigureAwait(continueOnCapturedContext: false);

                    // Clean up any tasks that don't have hits.  And report the results of those that do.
                    var waiters = new List<Task<UnitPresenceEntry>>();
                    foreach (var kvp1 in observedTasksAndData)
                    {
                        // If this one is not done then skip it.
                        if (kvp1.Key.IsCompleted == false)
                            continue;
                        // Completed tasks are only collected here and removed after the loop,
                        // because removing entries from the dictionary while it is being
                        // enumerated would throw.
                        waiters.Add(kvp1.Key);
                        var reportingURI = taskAddresses[kvp1.Key];
                        if (Log.IsDebugEnabled)
                            Log.Debug($"({reportingURI}) The request has completed success={kvp1.Key.IsCompletedSuccessfully}, faulted={kvp1.Key.IsFaulted}, cancelled={kvp1.Key.IsCanceled}");

                        // If the unit was able to be contacted...
                        if (kvp1.Key.IsCompletedSuccessfully == true && kvp1.Key.Result != null)
                        {
                            // Notify.
                            if (Log.IsDebugEnabled)
                                Log.Debug($"({reportingURI}) A unit was found at this location, and its response was processed...");
                            // Only a completed task with a non-null result counts as a found unit.
                            // The method's return value is the size of this list.
                            unitDiscoveryResults.Add(kvp1.Key.Result);
                            try
                            {
                                // The result is cast to UnitDiscoveryResult, so a
                                // UnitPresenceEntry of any other type throws here. That exception
                                // is logged by the catch below, but the unit has already been
                                // added to the results and is still counted.
                                discoveryProgress?.Report(
                                    new UnitDiscoveryEntry((UnitDiscoveryResult)kvp1.Key.Result));
                            }
                            catch (Exception ex)
                            {
                                Log.Error(
                                    $"Failed to process the {nameof(discoveryProgress)} request for unit url " +
                                    $"'{kvp1.Key.Result.MachineInfoUrl}', see inner exception for details.",
                                    ex);
                            }
                        }
                        else if (kvp1.Key.IsCompletedSuccessfully == true)
                        {
                            if (Log.IsDebugEnabled)
                                Log.Debug(
                                    $"({reportingURI}) Final result: No response at this location.");
                        }

                        // Tally the outcome.
                        if (kvp1.Key.IsCanceled)
                        {
                            // A canceled task is tallied as canceled, not faulted, even though the
                            // cancellation is raised as an exception.
                            reportingCanceledTasks++;
                        }
                        else if (kvp1.Key.IsFaulted)
                        {
                            reportingFaultTasks++;
                            if (Log.IsDebugEnabled)
                                Log.Debug(
                                    $"({reportingURI}) Final result: Processing of URL faulted.");
                        }
                        else
                        {
                            // This tally includes tasks that completed with a null result, meaning
                            // no unit answered at that address.
                            reportingSuccessfulTasks++;
                        }

                        // Report the progress of the scan for this location.
                        if (scanProgress != null)
                        {
                            // An exception from a progress handler is logged and swallowed, so a
                            // failing callback cannot stop the scan of the remaining addresses.
                            try
                            {
                                // The second argument is true only when more than one unit type is
                                // being scanned. In that case each address produces one report per
                                // unit type, so a two-type scan of ten addresses gives twenty
                                // reports.
                                scanProgress.Report(new UnitIPProgressInfo(
                                    reportingURI,
                                    unitTypeUrns.Count > 1,
                                    kvp1.Key.IsCompletedSuccessfully == true,
                                    addressRange));
                            }
                            catch (Exception ex)
                            {
                                Log.Error(
                                    $"Failed to process the {nameof(scanProgress)} request for unit url " +
                                    $"'{reportingURI}', see inner exception for details.",
                                    ex);
                            }
                        }
                    }

                    // Clear off everything that has been observed and processed.
                    foreach (var removeMe in waiters)
                    {
                        // Both maps must drop the task together. Leaving a finished task in
                        // observedTasksAndData would make WhenAny return immediately on every
                        // pass, and the loop would never wait.
                        observedTasksAndData.Remove(removeMe);
                        taskAddresses.Remove(removeMe);
                    }

                    // Check for cancellation.
                    cancellationToken.ThrowIfCancellationRequested();
                }

                // We only have so much potential for threads to work with, and we have an upper limit there.
                // If we exceed that then we may go through a situation where we are using up all of the threads
                // just trying to reach out and get no responses, but failing to do work (hence queueing more) which
                // in turn causes new threads to spawn that won't be able to do anything either.  To deal with this
                // we batch up the bad boys into a group to make sure they all abort but only a group at a time.
                // This reduces the impact on the threads to try and get work done, letting other things that need
                // a thread take priority.
                var earlyTasks = new List<Task<UnitPresenceEntry>>();

                // Add a batch of tasks to scan the site.
                while (earlyTasks.Count < maxConcurrentContactAttempts && moreToProcess == true)
                {
                    // Move to the next URI to scan to.
                    moreToProcess = addressRangeEnum.MoveNext();
                    // MoveNext returning false ends address intake for good, because the outer
                    // loop then runs only until the remaining tasks have drained.
                    if (moreToProcess)
                    {
                        // Each address gets one task per unit type, so a batch can hold up to
                        // maxConcurrentContactAttempts + unitTypeUrns.Count - 1 tasks. For
                        // example, a limit of 10 with 3 types allows 4 addresses, which is 12
                        // tasks. If unitTypeUrns is empty, no tasks are created, and the loop
                        // walks through the whole range without contacting anything.
                        foreach (var unitType in unitTypeUrns)
                        {
                            // Create the work for this unit.
                            var task = AddressRangeScanner.ScanAsync(
                                unitType,
                                addressRangeEnum.Current,
                                cancellationToken,
                                unitContactMaxWait);
                            if (Log.IsDebugEnabled)
                                Log.Debug($"({addressRangeEnum.Current.Host}) Started scan id {task.Id}...");
                            earlyTasks.Add(task);
                            // Add throws if the same task instance appears twice, so each call
                            // must return a distinct task.
                            taskAddresses.Add(task, addressRangeEnum.Current);
                        }
                    }

                    // Check for cancellation.
                    cancellationToken.ThrowIfCancellationRequested();
                }
                if (Log.IsDebugEnabled)
                    Log.Debug($"Batched up {earlyTasks.Count} new tasks to watch...");

                // Store the scanning tasks so that we can monitor progress in this mess.
                foreach (var task in earlyTasks)
                {
                    // Make a note of it.
                    observedTasksAndData.Add(task, null);
                }
                // totalTasks counts contact attempts, that is addresses multiplied by unit types,
                // not addresses. It is used only in the final log line.
                totalTasks += earlyTasks.Count;
                // The list is re-created at the start of each pass, so this Clear has no effect on
                // the next batch.
                earlyTasks.Clear();
            }

            // Emit this to the log!
            if (Log.IsDebugEnabled)
                Log.Debug(
                    $"Sweep finished, total={totalTasks}, faulted={reportingFaultTasks}, canceled={reportingCanceledTasks}, successful={reportingSuccessfulTasks}.");

            // Return the total number of units we have processed.
            return unitDiscoveryResults.Count;
        }
    }
}
