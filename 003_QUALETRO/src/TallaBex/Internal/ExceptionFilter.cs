using System;
using System.Net;
using System.Net.Sockets;
using ServiceStack;

namespace TallaBex.Internal
{
    internal static class ExceptionFilter
    {
        /// <summary>
        /// True for the failures that mean no unit of the asked type answers at the address: no
        /// connection, no such host, a timeout, or an HTTP 404 for the request.
        /// </summary>
        public static bool IsUnitNotFoundException(Exception exception)
        {
            AggregateException aggregateException = exception as AggregateException;
            if (aggregateException != null && aggregateException.InnerExceptions.Count == 1)
            {
                return IsUnitNotFoundException(aggregateException.InnerException);
            }

            WebServiceException webServiceException = exception as WebServiceException;
            if (webServiceException != null)
            {
                return webServiceException.StatusCode == (int)HttpStatusCode.NotFound;
            }

            WebException webException = exception as WebException;
            if (webException != null)
            {
                return webException.Status != WebExceptionStatus.ProtocolError ||
                       (webException.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound;
            }

            return exception is SocketException;
        }
    }
}
