/*
 * Coalesces settings requests so only the newest one is sent after each delegate call finishes.
 * The first call starts a loop that invokes SettingsRequestDelegate. Calls arriving while that
 * loop runs only overwrite waitingRequest and return at once. For example, if B and C arrive while
 * A is being applied, C is sent next and B never is.
 */
using QUALETRO.Types;
using System.Threading.Tasks;

namespace CommandCenter.Data
{
    public class ThrottledSettingsDispatcher : IThrottledSettingsDispatcher
    {
        public SettingsRequestDelegate SettingsRequestDelegate { get; set; }

        object currentRequest;
        object waitingRequest;
        /// <summary>
        /// Plain fields with no locking, so concurrent callers on different threads are not
        /// coordinated.
        /// </summary>
        bool applyInProgress;

        public async Task<bool> Set(object request)
        {
            if (!applyInProgress)
            {
                applyInProgress = true;
                waitingRequest = request;
                currentRequest = null;

                try
                {
                    // Reference comparison ends the loop once no different request arrived during
                    // the last send. Resubmitting the same object mid-send is therefore not
                    // resent, and an initial null request sends nothing.
                    while (currentRequest != waitingRequest)
                    {
                        currentRequest = waitingRequest;
                        // With no delegate assigned, the request is simply consumed, and a null
                        // task is not awaited.
                        var task = SettingsRequestDelegate?.Invoke(currentRequest);
                        if (task != null)
                            await task;
                    }
                }
                finally
                {
                    // Runs even if the delegate throws, so the next call can start a new loop
                    // while the exception propagates to the first caller.
                    waitingRequest = null;
                    applyInProgress = false;
                }
            }
            else
                waitingRequest = request;

            // Always true, including for callers whose request was only queued or later
            // superseded.
            return true;
        }
    }
}
