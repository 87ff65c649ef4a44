using Maevex.WebServiceModel;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TallaBex.Internal
{
    // Marks are semantic and define the version of unit's objects to retrieve
    // The convention here is to set the members to ZERO initially, in order to retrieve the whole unit.
    // IT IS CRITICAL THAT STATISTICS MARK IS POPULATED WITH THE RETURNED VALUE oF StatisticsMark ON A REQUEST, OR LAST STATS WILL BE CONTINOUSLY RE-RETRIEVED
    sealed class MaevexContextRetriever : IContextRetriever
    {
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(MaevexContextRetriever));
        private readonly string uuid;
        private readonly IRestWebServiceClient client;
        private readonly ContextRequest contextRequest = new ContextRequest();

        public MaevexContextRetriever(string uuid, IRestWebServiceClient client)
        {
            this.uuid = uuid;
            this.client = client;
        }

        /// <summary>
        /// The request is sent with the marks from the last reply, so each call asks only for what
        /// has changed since then. A reply with no General section leaves the marks as they were.
        /// </summary>
        public async Task<object> RetrieveNewContextAsync(CancellationToken cancelToken)
        {
            object context = null;
            Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}Calling context GetAsync with stats mark = {3}", Log.GetCallSite(nameof(RetrieveNewContextAsync)), Log.Separator, uuid, contextRequest.StatisticsMark);

            ContextRequestResponse response = await client.GetAsync<ContextRequestResponse>(contextRequest, cancelToken).ConfigureAwait(false);
            // The result is thrown away if cancellation came while the request was in flight. The
            // marks are left unchanged so the same data can be fetched again.
            cancelToken.ThrowIfCancellationRequested();
            
            if (response != null)
            {
                context = response.ContextData;
                if ((response.ContextData != null) && (response.ContextData.General != null))
                { 
                    Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}Response stats mark is {3}, received {4} stats", Log.GetCallSite(nameof(RetrieveNewContextAsync)), Log.Separator, uuid, response.ContextData.General.StatisticsMark, response.ContextData.Statistics != null ? response.ContextData.Statistics.Length : 0);

                    contextRequest.BootMark = response.ContextData.General.BootMark;
                    contextRequest.GeneralMark = response.ContextData.General.GeneralMark;
                    contextRequest.InfoMark = response.ContextData.General.InfoMark;
                    contextRequest.SettingsMark = response.ContextData.General.SettingsMark;
                    // Copying StatisticsMark moves the statistics window forward. Without it, the
                    // same statistics would be returned on every call.
                    contextRequest.StatisticsMark = response.ContextData.General.StatisticsMark;
                }
            }

            return context;
        }

        /// <summary>
        /// Returns a ContextRetrieverMarks instance encompassing tags that represent the internal state of this instance, to be restored at a later point
        /// </summary>
        /// <returns>ContextRetrieverMarks instance encompassing tags that represent the internal state of this instance</returns>
        public Object SaveContextRetrieverMarks()
        {
            // A new copy is returned so that the caller cannot change this retriever's live marks.
            ContextRequest ctxReq = new ContextRequest() 
            {
                BootMark = this.contextRequest.BootMark,
                GeneralMark = this.contextRequest.GeneralMark,
                InfoMark = this.contextRequest.InfoMark,
                SettingsMark = this.contextRequest.SettingsMark,
                StatisticsMark= this.contextRequest.StatisticsMark
            };

            return ctxReq;
        }

        /// <summary>
        /// Restores the internal state established previously by a call to SaveContextRetrieverMarks. 
        /// </summary>
        /// <param name="contextRequestObject">The ContextRetrieverMarks instance obtained from a call to SaveContextRetrieverMarks</param>
        public void LoadContextRetrieverMarks(Object contextRequestObject)
        {
            var contextRequest = contextRequestObject as ContextRequest;
            // An object of any other type is ignored, and the current marks are kept.
            if (contextRequest != null)
            {
                this.contextRequest.BootMark = contextRequest.BootMark;
                this.contextRequest.GeneralMark = contextRequest.GeneralMark;
                this.contextRequest.InfoMark = contextRequest.InfoMark;
                this.contextRequest.SettingsMark = contextRequest.SettingsMark;
                this.contextRequest.StatisticsMark = contextRequest.StatisticsMark;
            }
        }
    }
}
