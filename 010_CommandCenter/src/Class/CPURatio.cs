/*
 * Talks to a local HTTP service on a configurable port to check readiness and to set CPU core and
 * ring ratios. The constructor calls Initialization, and its parsed answer is stored in bInit.
 * Both setter methods send nothing and return false unless that call succeeded. Every call goes
 * through Connection_WebServer, which posts an empty body to localhost at the port, path and
 * query, and leaves the decoded reply in sResponseData. Each caller then searches that shared
 * reply for its own quoted key followed by a colon.
 */
using System;
using System.Net;
using System.IO;
using System.Text;

namespace CommandCenter.Class
{
    internal class CPURatio
    {
        private uint _uPortNumber;
        public uint uPortNumber { get => _uPortNumber; protected set => _uPortNumber = value; }

        private string _sAbsolutePath;
        public string sAbsolutePath { get => _sAbsolutePath; protected set => _sAbsolutePath = value; }

        /// <summary>
        /// Hold the escaped URL of the latest request and the HTML-decoded body of its reply. Both
        /// are cleared at the start of each request, so after a failed request sResponseData is
        /// empty.
        /// </summary>
        protected string sRequestData = "", sResponseData = "";
        /// <summary>
        /// Set to "OK" after a successful exchange, or to the name of the WebExceptionStatus on
        /// failure.
        /// </summary>
        private string sWebException = "";
        /// <summary>
        /// Result of the constructor's Initialization call; it gates both setter methods.
        /// </summary>
        private bool bInit = false;

        /// <summary>
        /// The port defaults to 2664. Initialization runs here, so constructing an instance
        /// performs a blocking HTTP round trip bounded by the 500 ms request timeout.
        /// </summary>
        public CPURatio(uint _uPortNumber = 2664)
        {
            sRequestData = "";
            sResponseData = "";
            sWebException = "";

            uPortNumber = 0;
            uPortNumber = _uPortNumber;
            // Fixed path placed after the port; the command and its arguments travel in the query
            // string.
            sAbsolutePath = String.Format(@"/PELRAVELDriver/CPURatio");

            bInit = Initialization();
        }

        /// <summary>
        /// Returns true in every case that reaches the end, so callers judge success only by
        /// whether sResponseData contains their key. Only WebException is caught; other exceptions
        /// reach the caller.
        /// </summary>
        protected bool Connection_WebServer(string sQuery)
        {
            sRequestData = "";
            sResponseData = "";
            // EscapeUriString turns the space between command and arguments into %20, so the query
            // "?SetCPURingRatio Ring_40" is sent as "?SetCPURingRatio%20Ring_40".
            sRequestData = System.Uri.EscapeUriString(String.Format(@"http://localhost:{0}{1}{2}", uPortNumber.ToString(), sAbsolutePath, sQuery));
            sWebException = "";
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(sRequestData);
                // Timeout is in milliseconds.
                request.Timeout = 500;
                request.Method = "POST";
                // The body is empty, so ContentLength is 0 and the command is carried entirely by
                // the query string.
                String postData = "";
                Byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = byteArray.Length;
                Stream stream = request.GetRequestStream();
                stream.Write(byteArray, 0, byteArray.Length);
                stream.Close();

                var response = (HttpWebResponse)request.GetResponse();
                stream = response.GetResponseStream();
                var reader = new StreamReader(stream);
                String responseString = reader.ReadToEnd();
                reader.Close();
                stream.Close();
                response.Close();

                // The reply is HTML-decoded before parsing, so entities such as &quot; become the
                // literal quotes that the callers' key search looks for.
                sResponseData = WebUtility.HtmlDecode(responseString);
                sWebException = "OK";
                responseString = "";
            }
            catch (WebException ex)
            {
                // Stores the failure status as its name; sResponseData stays empty, so the
                // caller's key search fails.
                switch (ex.Status)
                {
                    case WebExceptionStatus.CacheEntryNotFound:
                        {
                            sWebException = "CacheEntryNotFound";
                        }
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        {
                            sWebException = "ConnectFailure";
                        }
                        break;
                    case WebExceptionStatus.ConnectionClosed:
                        {
                            sWebException = "ConnectionClosed";
                        }
                        break;
                    case WebExceptionStatus.KeepAliveFailure:
                        {
                            sWebException = "KeepAliveFailure";
                        }
                        break;
                    case WebExceptionStatus.MessageLengthLimitExceeded:
                        {
                            sWebException = "MessageLengthLimitExceeded";
                        }
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        {
                            sWebException = "NameResolutionFailure";
                        }
                        break;
                    case WebExceptionStatus.Pending:
                        {
                            sWebException = "Pending";
                        }
                        break;
                    case WebExceptionStatus.PipelineFailure:
                        {
                            sWebException = "PipelineFailure";
                        }
                        break;
                    case WebExceptionStatus.ProtocolError:
                        {
                            sWebException = "ProtocolError";
                        }
                        break;
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        {
                            sWebException = "ProxyNameResolutionFailure";
                        }
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        {
                            sWebException = "ReceiveFailure";
                        }
                        break;
                    case WebExceptionStatus.RequestCanceled:
                        {
                            sWebException = "RequestCanceled";
                        }
                        break;
                    case WebExceptionStatus.RequestProhibitedByCachePolicy:
                        {
                            sWebException = "RequestProhibitedByCachePolicy";
                        }
                        break;
                    case WebExceptionStatus.RequestProhibitedByProxy:
                        {
                            sWebException = "RequestProhibitedByProxy";
                        }
                        break;
                    case WebExceptionStatus.SecureChannelFailure:
                        {
                            sWebException = "SecureChannelFailure";
                        }
                        break;
                    case WebExceptionStatus.SendFailure:
                        {
                            sWebException = "SendFailure";
                        }
                        break;
                    case WebExceptionStatus.ServerProtocolViolation:
                        {
                            sWebException = "ServerProtocolViolation";
                        }
                        break;
                    case WebExceptionStatus.Success:
                        {
                            sWebException = "Success";
                        }
                        break;
                    case WebExceptionStatus.Timeout:
                        {
                            sWebException = "Timeout";
                        }
                        break;
                    case WebExceptionStatus.TrustFailure:
                        {
                            sWebException = "TrustFailure";
                        }
                        break;
                    case WebExceptionStatus.UnknownError:
                        {
                            sWebException = "UnknownError";
                        }
                        break;
                }
            }
            return true;
        }

        public bool Initialization()
        {
            // The trailing space in the query is escaped too and sent as %20.
            Connection_WebServer("?Initialization ");
            // Continues only when the reply contains "Initialization": in any letter case. An
            // empty reply from a failed request falls through to false.
            if (!(sResponseData.IndexOf(@"""Initialization"":", StringComparison.InvariantCultureIgnoreCase) < 0))
            {
                try
                {
                    // Takes everything from the first colon in the reply, then removes spaces,
                    // colons and closing braces. For {"Initialization": true} this gives ": true}"
                    // and then "true", which matches "True" when case is ignored.
                    String strtemp = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                    return strtemp.Equals("True", StringComparison.InvariantCultureIgnoreCase);
                }
                catch (Exception ex)
                {
                    // Logs the raw reply with the exception, then falls through to return false.
                    Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                }
            }
            return false;
        }

        public bool SetCPUCoreRatio(float fdata,bool bdata, byte[] coreratio)
        {
            // Without a successful Initialization at construction, no request is sent and the
            // method returns false.
            if (bInit)
            {
                // An empty array sends the single value 0. Otherwise the values are joined with |,
                // so {40, 41, 42} gives CoreRatio_40|41|42.
                String sdata = "CoreRatio_0";
                if (coreratio.Length > 0)
                {
                    sdata = String.Format("CoreRatio_{0}", coreratio[0]);
                    for (int i = 1; i < coreratio.Length; i++)
                        sdata += String.Format("|{0}", coreratio[i]);
                }             
                // With fdata 45, bdata true and that array, the query is "?SetCPUCoreRatio
                // Ratio_45|SetCore_True|CoreRatio_40|41|42". The float and the bool use their
                // default string forms.
                Connection_WebServer(String.Format("?SetCPUCoreRatio Ratio_{0}|SetCore_{1}|{2}", fdata, bdata, sdata));
                if (!(sResponseData.IndexOf(@"""SetCPUCoreRatio"":", StringComparison.InvariantCultureIgnoreCase) < 0))
                {
                    try
                    {
                        // Same parsing as Initialization: the text after the first colon must read
                        // true, in any case, for the call to count as a success.
                        String strtemp = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                        return strtemp.Equals("True", StringComparison.InvariantCultureIgnoreCase);
                    }
                    catch (Exception ex)
                    {
                        // Logs the raw reply with the exception, and the method returns false.
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }
            return false;
        }

        public bool SetCPURingRatio(float ring)
        {
            if (bInit)
            {
                // The ring ratio uses the float's default string form, so 40 gives Ring_40.
                Connection_WebServer(String.Format("?SetCPURingRatio Ring_{0}", ring));
                // A reply without the quoted key, including the empty reply left by a failed
                // request, returns false.
                if (!(sResponseData.IndexOf(@"""SetCPURingRatio"":", StringComparison.InvariantCultureIgnoreCase) < 0))
                {
                    try
                    {
                        String strtemp = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                        return strtemp.Equals("True", StringComparison.InvariantCultureIgnoreCase);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }
            return false;
        }
    }
}
