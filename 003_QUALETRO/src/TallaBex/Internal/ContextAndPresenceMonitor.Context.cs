using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Autofac;

namespace TallaBex.Internal
{
    internal sealed partial class ContextAndPresenceMonitor
    {
        /// <summary>
        /// Wait between two context requests to a unit that answered.
        /// </summary>
        static readonly TimeSpan ContextPollingDelay = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Wait before asking again a unit that failed to answer.
        /// </summary>
        static readonly TimeSpan ContextRetryDelay = TimeSpan.FromSeconds(5);

        /// <summary>
        /// One context request for a present unit. The retriever is made for this request and loaded
        /// with the marks the progress info carries; its marks go back into the info, which is then
        /// queued again. Cancelling the context token (the unit left the network) or the monitoring
        /// token (the unit was removed) ends the loop.
        /// </summary>
        async Task HandleContextProgressInfoAsync(ContextProgressInfo contextProgressInfo)
        {
            CancellationToken cancelToken = contextProgressInfo.ContextRetrievalCancellationToken;
            cancelToken.ThrowIfCancellationRequested();

            RetrieveContextAsyncTaskResponse response;

            using (ILifetimeScope scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", contextProgressInfo.Urn), new NamedParameter("uri", contextProgressInfo.Uri));
                IContextRetriever contextRetriever = scope.Resolve<IContextRetriever>(new NamedParameter("urn", contextProgressInfo.Urn), new NamedParameter("uuid", contextProgressInfo.Uuid), new NamedParameter("client", client));
                contextRetriever.LoadContextRetrieverMarks(contextProgressInfo.RetrieveContextMarks);

                Stopwatch callDuration = Stopwatch.StartNew();
                response = await RetrieveContextAsyncTask(contextProgressInfo.Uuid, contextRetriever, cancelToken).ConfigureAwait(false);

                if (response.Context != null)
                {
                    response.Responsiveness = callDuration.Elapsed > LongCallThreshold ? UnitResponsiveness.SlowToRespond : UnitResponsiveness.Responsive;
                }

                contextProgressInfo.UpdateRetrieveContextMarks(contextRetriever.SaveContextRetrieverMarks());
            }

            cancelToken.ThrowIfCancellationRequested();

            await callerProgressQueue.EnqueueAsync(new MonitoringProgressInfo(contextProgressInfo.Uuid, null, contextProgressInfo.Uri, response.Responsiveness, response.Context), cancelToken).ConfigureAwait(false);

            await Task.Delay(response.DelayBeforeCallingAgain ? ContextRetryDelay : ContextPollingDelay, cancelToken).ConfigureAwait(false);

            await progressQueue.EnqueueAsync(contextProgressInfo, cancelToken).ConfigureAwait(false);
        }
    }
}
