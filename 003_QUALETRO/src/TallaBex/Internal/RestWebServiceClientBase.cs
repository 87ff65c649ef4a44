/*
 * Sends ServiceStack request DTOs to a REST server over HTTP, in JSON or protobuf. The five public
 * verb methods pass their verb to the abstract SendAsync. Each subclass builds a fresh
 * ServiceStack client per call, with credentials, proxy and a certificate callback. It then races
 * the request against a completion source that the cancellation token completes. Failures go
 * through HandleWebServiceException as an exception filter, which logs them and always matches, so
 * they are rethrown unchanged. When cancellation wins, AwaitAndCatcheException takes over the
 * still-running request so that its later failure is logged.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using ServiceStack;

using ServiceStack.Text;

namespace TallaBex.Internal
{
    /// <summary>
    /// Holds the server root, credentials and proxy shared by both wire formats; subclasses supply
    /// only the logger and SendAsync.
    /// </summary>
    internal abstract class RestWebServiceClientBase : IRestWebServiceClient
    {
        #region Private static members
        /// <summary>
        /// Starts true and is set false the first time reading the chain status throws
        /// NotImplementedException. It is static and never reset, so from then on every instance of
        /// either subclass takes the fallback branch in ValidateRemoteCertificate.
        /// </summary>
        private static bool remoteCertificateChainErrorsImplemented = true;
        #endregion

        protected string UriString { get; private set; } = string.Empty;

        public RestWebServiceClientBase(Uri uri, IWebProxy proxy)
        {
            // Keeps only scheme, host and port and drops path, query and fragment, so requests are
            // resolved from the server root and any path given in uri is not used.
            this.UriString = uri.GetComponents(UriComponents.SchemeAndServer, UriFormat.Unescaped);
            this.Proxy = proxy;
        }

        #region IRestWebServiceClient implementation
        /// <summary>
        /// UserName, Password and Proxy are read when SendAsync builds its client, so a change
        /// applies to the next request, not to one already running.
        /// </summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        public IWebProxy Proxy { get; set; }

        /// <inheritdoc />
        public async Task<TResponse> PutAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken)
        {
            // Each verb method only forwards its uppercase verb string, and these exact strings
            // are what the subclasses' switch statements match.
            return await this.SendAsync("PUT", requestDto, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<TResponse> PostAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken)
        {
            return await this.SendAsync("POST", requestDto, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<TResponse> PatchAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken)
        {
            return await this.SendAsync("PATCH", requestDto, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<TResponse> DeleteAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken)
        {
            return await this.SendAsync("DELETE", requestDto, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<TResponse> GetAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken)
        {
            return await this.SendAsync("GET", requestDto, cancellationToken).ConfigureAwait(false);
        }
        #endregion

        #region Protected members
        protected abstract ILogger Logger { get; }

        /// <summary>
        /// Returns true when there are no policy errors. With chain errors, it inspects each chain
        /// status and accepts only if no status carries a flag outside NotTimeValid and
        /// UntrustedRoot. Any other error combination without chain errors ends at the final false.
        /// </summary>
        protected static bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            if (remoteCertificateChainErrorsImplemented && sslPolicyErrors.HasFlag(SslPolicyErrors.RemoteCertificateChainErrors))
            {
                try
                {
                    // If the chain or its status array is null, control leaves the try with the
                    // flag still true, skips the fallback below and returns false.
                    if (chain?.ChainStatus != null)
                    {
                        const X509ChainStatusFlags allowedErrors =
                            X509ChainStatusFlags.NotTimeValid
                            | X509ChainStatusFlags.UntrustedRoot;

                        foreach (X509ChainStatus status in chain.ChainStatus)
                        {
                            // Masking out the allowed flags leaves any other problem. NotTimeValid
                            // alone masks to 0 and the loop continues; a Revoked status stays
                            // non-zero and rejects at once.
                            if ((status.Status & ~allowedErrors) != 0)
                            {
                                return false;
                            }
                        }

                        return true;
                    }
                }
                catch (NotImplementedException)
                {
                    // This also sends the current call into the fallback branch just below, so it
                    // returns true without any chain inspection.
                    remoteCertificateChainErrorsImplemented = false;
                }
            }

            if (!remoteCertificateChainErrorsImplemented && sslPolicyErrors.HasFlag(SslPolicyErrors.RemoteCertificateChainErrors))
            {
                // Fallback to errors (not flags fully implemented) for backwards compatibility;
                // a name mismatch alone (a trusted certificate of another host) is refused
                return true;
            }

            return false;
        }

        /// <summary>
        /// Logs all known exceptions and outputs some additional information.
        /// </summary>
        /// <param name="operation">The HTTP method of the failed request.</param>
        /// <param name="ex">The exception to be handled.</param>
        /// <returns>Always <c>true</c>, because all exceptions will be handled and potentially rethrown by the caller.</returns>
        protected bool HandleWebServiceException(string operation, Exception ex)
        {
            // Each as-cast yields null for other types, so at most one branch below runs.
            // Exceptions of any other type, such as OperationCanceledException, log nothing here.
            WebException webEx = ex as WebException;
            WebServiceException webSvcEx = ex as WebServiceException;

            if (ex is SerializationException)
            {
                // suppress this exception, because it hides the original missing mark exception
            }
            else if (webEx != null)
            {
                // Null when the response is not an HTTP response; in the ProtocolError case below,
                // a null response means nothing is logged.
                HttpWebResponse httpResponse = webEx.Response as HttpWebResponse;
                switch (webEx.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        // Every message has the same shape: call site, separator, verb, server
                        // root and then the cause text.
                        Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, "Connect failure");
                        break;

                    case WebExceptionStatus.NameResolutionFailure:
                        Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, "Name resolution failure");
                        break;

                    case WebExceptionStatus.Timeout:
                        Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, "Timeout");
                        break;

                    case WebExceptionStatus.RequestCanceled:
                        Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, "Request Canceled");
                        break;

                    case WebExceptionStatus.ProtocolError:
                        if (httpResponse != null)
                        {
                            switch (httpResponse.StatusCode)
                            {
                                case HttpStatusCode.Unauthorized:
                                    Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, "Protocol error: Access denied (HTTP status 401)");
                                    break;

                                default:
                                    // The response object itself is passed, so the log shows
                                    // whatever its ToString produces.
                                    Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, httpResponse);
                                    break;
                            }
                        }

                        break;

                    default:
                        Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, webEx.Status);
                        break;
                }
            }
            else if (webSvcEx != null)
            {
                // The ServiceStack exception carries the numeric status. 401 and 503 get fixed
                // text; any other code is written as code and description, for example 404 (Not
                // Found).
                switch (webSvcEx.StatusCode)
                {
                    case 401:
                        Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, "Access denied (HTTP status 401)");
                        break;

                    case 503:
                        Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, "Service unavailable (HTTP status 503)");
                        break;

                    default:
                        Logger.WarnFormat("{0}{1}HTTP {2} at {3} caused {4}", Logger.GetCallSite("HandleWebServiceException"), Logger.Separator, operation, UriString, $"{webSvcEx.StatusCode} ({webSvcEx.StatusDescription})");
                        break;
                }
            }

            // Returning true makes every caller's catch filter match, so logging runs inside the
            // filter before the stack unwinds, and the catch block decides whether to rethrow or
            // swallow.
            return true;
        }

        /// <summary>
        /// Awaits a request that a cancelled SendAsync left running. Its exception is logged and
        /// not rethrown, so the returned task completes without a fault.
        /// </summary>
        protected async Task AwaitAndCatcheException(string method, Task taskToWrap)
        {
            try
            {
                await taskToWrap.ConfigureAwait(false);
            }
            catch (Exception ex) when (HandleWebServiceException(method, ex))
            {
                // Web exceptions were already logged by the filter above; only other exception
                // types get this extra warning with the exception attached.
                if (!(ex is WebException) && !(ex is WebServiceException))
                {
                    // The exception was not raised by the method because it was still running when the method ended
                    Logger.Warn(ex, "AwaitAndCatcheException");
                }
            }
        }

        /// <summary>
        /// Implementations must honour the token by returning early with
        /// OperationCanceledException, and must route failures through HandleWebServiceException.
        /// </summary>
        protected abstract Task<TResponse> SendAsync<TResponse>(string method, IReturn<TResponse> requestDto, CancellationToken cancellationToken);
        #endregion
    }

    /// <summary>
    /// Sends DTOs with ServiceStack's JSON client and forces a Basic authentication header on each
    /// request.
    /// </summary>
    internal class RestWebServiceClientServiceJson : RestWebServiceClientBase
    {
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(RestWebServiceClientServiceJson));

        public RestWebServiceClientServiceJson(Uri uri, IWebProxy proxy) : base(uri, proxy)
        {
        }

        protected override ILogger Logger => Log;

        /// <summary>
        /// Uses TrySetResult so a second call is harmless, since it may run once from the token and
        /// again from the outer finally.
        /// </summary>
        private static readonly Action<object> CancellationAction = (obj) => (obj as TaskCompletionSource<bool>).TrySetResult(true);

        protected override async Task<TResponse> SendAsync<TResponse>(string method, IReturn<TResponse> requestDto, CancellationToken cancellationToken)
        {
            // Created per call; its task completes only when the token is cancelled or the outer
            // finally runs.
            TaskCompletionSource<bool> cancellationTaskCompletionSource = new TaskCompletionSource<bool>();

            try
            {
                // The registration is disposed when this block ends, so a later cancellation of
                // the token no longer reaches this completion source.
                using (CancellationTokenRegistration cancellationTokenRegistration = cancellationToken.Register(CancellationAction, cancellationTaskCompletionSource))
                {

                    using (JsonServiceClient client = new JsonServiceClient(UriString))
                    {
                        IDisposable localCert = null;
                        IDisposable localChain = null;
                        IDisposable localRequestServicePointCertificate = null;

                        // On Mono, the callback also stores the certificate, chain and service
                        // point certificate in locals so the inner finally can dispose them.
                        // Elsewhere, the static method is assigned directly and those locals stay
                        // null.
                        if (Utilities.Internal.Shared.RuntimeInfo.IsRunningOnMono())
                        {
                            client.RequestFilter = (c) => c.ServerCertificateValidationCallback = 
                                (sender, cert, chain, policyErrors) => 
                                {
                                    localRequestServicePointCertificate = (sender as HttpWebRequest)?.ServicePoint?.Certificate;
                                    localCert = cert;
                                    localChain = chain;
                                    return ValidateRemoteCertificate(sender, cert, chain, policyErrors);
                                };
                        }
                        else
                        {
                            client.RequestFilter = (c) => c.ServerCertificateValidationCallback = ValidateRemoteCertificate;
                        }
                        client.UserName = this.UserName;
                        client.Password = this.Password;
                        // Sends the Basic credentials with every request instead of waiting for a
                        // 401 challenge.
                        client.AlwaysSendBasicAuthHeader = true;
                        client.Proxy = Proxy;

                        try
                        {
                            Task<TResponse> task = null;
                            // The base class only passes these five verbs, so the task is set on
                            // every path it uses.
                            switch (method)
                            {
                                case "GET":
                                    task = client.GetAsync(requestDto);
                                    break;
                                case "PUT":
                                    task = client.PutAsync(requestDto);
                                    break;
                                case "POST":
                                    task = client.PostAsync(requestDto);
                                    break;
                                case "DELETE":
                                    task = client.DeleteAsync(requestDto);
                                    break;
                                case "PATCH":
                                    task = client.PatchAsync(requestDto);
                                    break;
                            }

                            // WhenAny completes with whichever task finishes first. If the request
                            // wins, awaiting it returns its result or rethrows its exception into
                            // the catch below.
                            if (await Task.WhenAny(task, cancellationTaskCompletionSource.Task).ConfigureAwait(false) == task)
                            {
                                return await task;
                            }

                            // The request is not stopped; it keeps running, and the wrapper logs
                            // its eventual failure. The caller gets OperationCanceledException at
                            // once, and handlerTask is not awaited.
                            Task handlerTask = AwaitAndCatcheException(method, task);
                            throw new OperationCanceledException(cancellationToken);
                        }
                        catch (Exception ex) when (HandleWebServiceException(method, ex))
                        {
                            // Also rethrows the OperationCanceledException thrown above. The
                            // filter logs nothing for it, as it is neither web exception type.
                            throw;
                        }
                        finally
                        {
                            // Only the values from the last run of the Mono callback are held
                            // here; on other runtimes all three are null and nothing is disposed.
                            localCert?.Dispose();
                            localChain?.Dispose();
                            localRequestServicePointCertificate?.Dispose();
                        }
                    }
                }
            }
            finally
            {
                // make sure the continuation of the cancellation task is always called
                CancellationAction.Invoke(cancellationTaskCompletionSource);
            }
        }
    }

    /// <summary>
    /// Follows the same flow as the JSON client, but uses ServiceStack's protobuf client and sets
    /// credentials as a NetworkCredential.
    /// </summary>
    internal class RestWebServiceClientServiceProtobuf : RestWebServiceClientBase
    {
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(RestWebServiceClientServiceProtobuf));

        public RestWebServiceClientServiceProtobuf(Uri uri, IWebProxy proxy) : base(uri, proxy)
        {
        }

        protected override ILogger Logger => Log;

        /// <summary>
        /// TrySetResult keeps a repeat call, from the token and then from the outer finally, from
        /// throwing.
        /// </summary>
        private static readonly Action<object> CancellationAction = (obj) => (obj as TaskCompletionSource<bool>).TrySetResult(true);

        protected override async Task<TResponse> SendAsync<TResponse>(string method, IReturn<TResponse> requestDto, CancellationToken cancellationToken)
        {
            // Completes only on cancellation or in the outer finally, and is the second contestant
            // in the race below.
            TaskCompletionSource<bool> cancellationTaskCompletionSource = new TaskCompletionSource<bool>();

            try
            {
                using (CancellationTokenRegistration cancellationTokenRegistration = cancellationToken.Register(CancellationAction, cancellationTaskCompletionSource))
                {
                    using (ProtoBufServiceClient client = new ProtoBufServiceClient(UriString))
                    {
                        IDisposable localCert = null;
                        IDisposable localChain = null;
                        IDisposable localRequestServicePointCertificate = null;

                        // The Mono path captures the certificate objects for disposal in the inner
                        // finally; the other path assigns the static validator and captures
                        // nothing.
                        if (Utilities.Internal.Shared.RuntimeInfo.IsRunningOnMono())
                        {
                            client.RequestFilter = (c) => c.ServerCertificateValidationCallback =
                                (sender, cert, chain, policyErrors) =>
                                {
                                    localRequestServicePointCertificate = (sender as HttpWebRequest)?.ServicePoint?.Certificate;
                                    localCert = cert;
                                    localChain = chain;
                                    return ValidateRemoteCertificate(sender, cert, chain, policyErrors);
                                };
                        }
                        else
                        {
                            client.RequestFilter = (c) => c.ServerCertificateValidationCallback = ValidateRemoteCertificate;
                        }
                        // Passes the credentials as a NetworkCredential instead of forcing a Basic
                        // header as the JSON client does.
                        client.Credentials = new NetworkCredential(this.UserName, Password);
                        client.Proxy = Proxy;

                        try
                        {
                            Task<TResponse> task = null;
                            switch (method)
                            {
                                case "GET":
                                    task = client.GetAsync(requestDto);
                                    break;
                                case "PUT":
                                    task = client.PutAsync(requestDto);
                                    break;
                                case "POST":
                                    task = client.PostAsync(requestDto);
                                    break;
                                case "DELETE":
                                    task = client.DeleteAsync(requestDto);
                                    break;
                                case "PATCH":
                                    task = client.PatchAsync(requestDto);
                                    break;
                            }

                            // The first finished task wins. A finished request returns or
                            // rethrows, and a completed cancellation source falls through to the
                            // cancel path.
                            if (await Task.WhenAny(task, cancellationTaskCompletionSource.Task).ConfigureAwait(false) == task)
                            {
                                return await task;
                            }

                            // Hands the still-running request to the wrapper so its failure is
                            // logged, then reports cancellation to the caller immediately.
                            Task handlerTask = AwaitAndCatcheException(method, task);
                            throw new OperationCanceledException(cancellationToken);
                        }
                        catch (Exception ex) when (HandleWebServiceException(method, ex))
                        {
                            // Every exception, including the cancellation above, is logged by the
                            // filter and rethrown unchanged.
                            throw;
                        }
                        finally
                        {
                            // Disposes whatever the Mono callback captured; on other runtimes
                            // these are null.
                            localCert?.Dispose();
                            localChain?.Dispose();
                            localRequestServicePointCertificate?.Dispose();
                        }
                    }
                }
            }
            finally
            {
                // make sure the continuation of the cancellation task is always called
                CancellationAction.Invoke(cancellationTaskCompletionSource);
            }
        }
    }
}
