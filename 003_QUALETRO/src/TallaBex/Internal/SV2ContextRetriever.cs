/*
 * Polls a unit's context over REST. It keeps one ContextRequest whose marks are sent with every
 * GetAsync call and are overwritten from the General section of each usable response, so each
 * request reports the marks of the last context received. Save and Load copy the marks out to a
 * separate ContextRequest and back in, so a caller can carry the polling position from one
 * retriever instance to another.
 */
using System.Threading;
using System.Threading.Tasks;

using QUALETRO.Types;
using QUALETRO.WebServiceModel;

namespace TallaBex.Internal
{
    internal sealed class SV2ContextRetriever : IContextRetriever
    {
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(SV2ContextRetriever));

        private readonly string uuid;
        private readonly IRestWebServiceClient client;
        /// <summary>
        /// Holds the marks between calls; it starts at the ContextRequest defaults and is only
        /// updated field by field, never reassigned.
        /// </summary>
        private readonly ContextRequest contextRequest = new ContextRequest();

        public SV2ContextRetriever(string uuid, IRestWebServiceClient client)
        {
            this.uuid = uuid;
            this.client = client;
        }

        /// <inheritdoc />
        public async Task<object> RetrieveNewContextAsync(CancellationToken cancelToken)
        {
            Context context = null;

            Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}Calling context GetAsync with stats mark = {3}",
                Log.GetCallSite("RetrieveNewContextAsync"),
                Log.Separator,
                this.uuid,
                this.contextRequest.StatisticsMark);

            ContextResponse response = await this.client.GetAsync(this.contextRequest, cancelToken).ConfigureAwait(false);

            // Checked after the await, so a response that arrives after cancellation is dropped
            // before the marks advance and the next request stays unchanged.
            cancelToken.ThrowIfCancellationRequested();

            if (response != null)
            {
                context = response.Context;

                // A context without a General section is still returned, but the marks stay as
                // they were because there is nothing to copy from.
                if (response.Context != null && response.Context.General != null)
                {
                    Context sv2Context = response.Context;

                    // unfreeze pipeline protobuf serialization workaround
                    if (sv2Context.Settings != null && sv2Context.Settings.Pipeline != null)
                    {
                        // Runs only when both Settings and Pipeline exist; if either is missing,
                        // this step is skipped without notice.
                        sv2Context.Settings.Pipeline.UnfreezeFromSerialization();
                    }

                    Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}Response stats mark is {3}, received {4} stats",
                        Log.GetCallSite("RetrieveNewContextAsync"),
                        Log.Separator,
                        this.uuid,
                        sv2Context.General.StatisticsMark,
                        sv2Context.Statistics != null ? sv2Context.Statistics.Length : 0);

                    // LogMark is not among the marks copied here, so it keeps whatever value was
                    // loaded or its default.
                    this.contextRequest.BootMark = sv2Context.General.BootMark;
                    this.contextRequest.GeneralMark = sv2Context.General.GeneralMark;
                    this.contextRequest.InfoMark = sv2Context.General.InfoMark;
                    this.contextRequest.SettingsMark = sv2Context.General.SettingsMark;
                    this.contextRequest.DynamicSettingsMark = sv2Context.General.DynamicSettingsMark;
                    this.contextRequest.StatisticsMark = sv2Context.General.StatisticsMark;
                }
            }

            return context;
        }

        public object SaveContextRetrieverMarks()
        {
            // Returns a fresh copy, so later polling doesn't change the saved snapshot. Unlike the
            // update after a response, it also includes LogMark.
            return new ContextRequest
            {
                BootMark = this.contextRequest.BootMark,
                DynamicSettingsMark = this.contextRequest.DynamicSettingsMark,
                GeneralMark = this.contextRequest.GeneralMark,
                InfoMark = this.contextRequest.InfoMark,
                LogMark = this.contextRequest.LogMark,
                SettingsMark = this.contextRequest.SettingsMark,
                StatisticsMark = this.contextRequest.StatisticsMark
            };
        }

        public void LoadContextRetrieverMarks(object contextRequestObject)
        {
            // Anything that isn't a ContextRequest, including null, is ignored and the current
            // marks stay.
            ContextRequest request = contextRequestObject as ContextRequest;
            if (request != null)
            {
                this.contextRequest.BootMark = request.BootMark;
                this.contextRequest.DynamicSettingsMark = request.DynamicSettingsMark;
                this.contextRequest.GeneralMark = request.GeneralMark;
                this.contextRequest.InfoMark = request.InfoMark;
                this.contextRequest.LogMark = request.LogMark;
                this.contextRequest.SettingsMark = request.SettingsMark;
                this.contextRequest.StatisticsMark = request.StatisticsMark;
            }
        }
    }
}
