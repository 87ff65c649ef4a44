/*
 * Queries and sets a CPU clock through an HTTP service on localhost, at the path
 * /PELRAVELDriver/Clock on a configurable port. Every public call goes through
 * Connection_WebServer, which POSTs a query string such as "?GetClock " and stores the
 * HTML-decoded response in the shared field sResponseData. The caller then looks for its quoted
 * key followed by a colon and reads the value after the first colon, as either a True/False flag
 * or a double. The constructor runs Initialization once and keeps its result in bInit. The get and
 * set methods return 0 or false without contacting the server when that result is false.
 */
using System;
using System.Net;
using System.IO;

namespace CommandCenter.Class
{
    /// <summary>
    /// Holds per-request state in instance fields, so each public call overwrites the request and
    /// response left by the previous one.
    /// </summary>
    class Clock
    {
        public uint uPortNumber { get; protected set; }
        public string sAbsolutePath { get; protected set; }

        /// <summary>
        /// sRequestData holds the full escaped URL of the last request, and sResponseData holds its
        /// decoded body.
        /// </summary>
        protected string sRequestData = "";
        protected string sResponseData = "";
        /// <summary>
        /// Set to "OK" after a successful exchange or to the name of the WebException status; any
        /// status not listed in the switch leaves it as "".
        /// </summary>
        private string sWebException = "";

        /// <summary>
        /// Result of the Initialization call made in the constructor; GetCPUClock, SetCPUClock and
        /// GetHWCPUClock do nothing unless it is true.
        /// </summary>
        private bool bInit = false;

        /// <summary>
        /// The port defaults to 2664, and the path is fixed here before Initialization runs,
        /// because the request URL is built from both.
        /// </summary>
        public Clock(uint _uPortNumber = 2664)
        {
            sRequestData = "";
            sResponseData = "";
            sWebException = "";

            uPortNumber = 0;

            uPortNumber = _uPortNumber;
            sAbsolutePath = "/PELRAVELDriver/Clock";
            // Constructing a Clock makes a blocking network call, which can take up to the
            // one-second timeout if the service does not answer.
            bInit = Initialization();
        }

        /// <summary>
        /// Builds the URL, POSTs an empty form body, reads the whole response and decodes it into
        /// sResponseData. Both fields are cleared first, so after a failed request sResponseData is
        /// "" and every key search in the callers fails.
        /// </summary>
        protected bool Connection_WebServer(string sQuery)
        {
            sRequestData = "";
            sResponseData = "";

            sRequestData = Uri.EscapeUriString(string.Format("http://localhost:{0}{1}{2}", uPortNumber.ToString(), sAbsolutePath, sQuery));
            sWebException = "";

            try
            {
                WebRequest req = WebRequest.Create(sRequestData);
                // The one-second limit applies to obtaining the request stream and to GetResponse,
                // so a stalled server raises a WebException with status Timeout.
                req.Timeout = 1000; //1sec                
                req.Method = "POST"; //入力（GET, POST, PUTまたはDELETE）

                //入力（URLエンコードする -> 先頭に?を付ける）
                string postDataStr = "";
                byte[] postDataBytes = System.Text.Encoding.UTF8.GetBytes(postDataStr);
                req.ContentType = "application/x-www-form-urlencoded";
                // The body is empty, so the length is 0 and the write below sends no bytes, but
                // the request is still sent as a POST.
                req.ContentLength = postDataBytes.Length;
                System.IO.Stream reqStream = req.GetRequestStream();
                reqStream.Write(postDataBytes, 0, postDataBytes.Length);
                reqStream.Close();

                // Only WebException is caught below; other exceptions thrown in this block reach
                // the caller.
                WebResponse ret = req.GetResponse();
                System.IO.Stream resStream = ret.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(resStream);
                string sResult = sr.ReadToEnd();
                sr.Close();
                resStream.Close();
                ret.Close();

                // Entities such as &quot; are decoded so the callers' search for the quoted key
                // matches.
                sResponseData = WebUtility.HtmlDecode(sResult);
                sWebException = "OK";
                sResult = "";

            }
            catch (WebException x)
            {                
                // Maps the status to its name for sWebException; sResponseData stays "" in every
                // branch.
                switch (x.Status)
                {
                    case WebExceptionStatus.CacheEntryNotFound:
                        sWebException = "CacheEntryNotFound";
                        break;
                    case WebExceptionStatus.ConnectFailure:
                        sWebException = "ConnectFailure";
                        break;
                    case WebExceptionStatus.ConnectionClosed:
                        sWebException = "ConnectionClosed";
                        break;
                    case WebExceptionStatus.KeepAliveFailure:
                        sWebException = "KeepAliveFailure";
                        break;
                    case WebExceptionStatus.MessageLengthLimitExceeded:
                        sWebException = "MessageLengthLimitExceeded";
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        sWebException = "NameResolutionFailure";
                        break;
                    case WebExceptionStatus.Pending:
                        sWebException = "Pending";
                        break;
                    case WebExceptionStatus.PipelineFailure:
                        sWebException = "PipelineFailure";
                        break;
                    case WebExceptionStatus.ProtocolError:
                        sWebException = "ProtocolError";
                        break;
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        sWebException = "ProxyNameResolutionFailure";
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        sWebException = "ReceiveFailure";
                        break;
                    case WebExceptionStatus.RequestCanceled:
                        sWebException = "RequestCanceled";
                        break;
                    case WebExceptionStatus.RequestProhibitedByCachePolicy:
                        sWebException = "RequestProhibitedByCachePolicy";
                        break;
                    case WebExceptionStatus.RequestProhibitedByProxy:
                        sWebException = "RequestProhibitedByProxy";
                        break;
                    case WebExceptionStatus.SecureChannelFailure:
                        sWebException = "SecureChannelFailure";
                        break;
                    case WebExceptionStatus.SendFailure:
                        sWebException = "SendFailure";
                        break;
                    case WebExceptionStatus.ServerProtocolViolation:
                        sWebException = "ServerProtocolViolation";
                        break;
                    case WebExceptionStatus.Success:
                        sWebException = "Success";
                        break;
                    case WebExceptionStatus.Timeout:
                        sWebException = "Timeout";
                        break;
                    case WebExceptionStatus.TrustFailure:
                        sWebException = "TrustFailure";
                        break;
                    case WebExceptionStatus.UnknownError:
                        sWebException = "UnknownError";
                        break;
                }
            }

            // Returns true on success and on failure; callers judge the outcome only by searching
            // sResponseData for their key.
            return true;
        }

        /// <summary>
        /// Sends "?Initialization " and returns true only when the reply contains "Initialization":
        /// and the text after its first colon reads True. The check ignores case.
        /// </summary>
        public bool Initialization()
        {
            Connection_WebServer("?Initialization ");
            if (sResponseData.IndexOf("\"Initialization\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                try
                {
                    // The value is cut from the first colon in the whole response, and then
                    // spaces, colons and closing braces are stripped; for example,
                    // {"Initialization": true} becomes "true", which matches.
                    string sReturnData1 = sResponseData.Substring((sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase))).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                    return sReturnData1.Equals("True", StringComparison.InvariantCultureIgnoreCase);
                }
                catch (Exception ex)
                {
                    // A failure in cutting the value is logged with the raw response, and the
                    // method then falls through to return false.
                    Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                }
            }

            return false;
        }

        /// <summary>        
        /// ClockチップからCPUクロックを取得します
        /// <para>Getting CPU clock from Clock chip</para>
        /// </summary>        
        /// <returns>CPUクロック値 | CPU clock value</returns>
        public double GetCPUClock()
        {
            double dReturnValue = 0;

            // When initialization failed, no request is sent and 0 is returned.
            if (bInit)
            {
                Connection_WebServer("?GetClock ");
                if (sResponseData.IndexOf("\"GetClock\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string sReturnData1 = sResponseData.Substring((sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase))).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                        // Parsed with the invariant culture; e.g. {"GetClock": 4200.5} gives 4200.5.
                        // On a parse failure the error is logged and 0 is returned.
                        dReturnValue = Convert.ToDouble(sReturnData1, System.Globalization.CultureInfo.InvariantCulture);
                        
                    } catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }

                }
            }

            return dReturnValue;
        }
      
        /// <summary>
        /// ClockチップにCPUクロックを設定します        
        /// <para>Set CPU clock to Clock chip</para>
        /// </summary>
        /// <param name="freq">設定クロック値（MHz） | Clock value(MHz)</param>
        /// <param name="BLCKRatio">CPUベースクロック生成倍率 | CPU base clock generation ratio</param>
        public bool SetCPUClock(double freq, double BLCKRatio = 1)
        {
            if (bInit)
            {
                // SetCPUClock(3600) sends "?SetClock Freq_3600|BLCKRatio_1". The result is true
                // only if the reply holds "SetClock": with the value True.
                Connection_WebServer(string.Format("?SetClock Freq_{0}|BLCKRatio_{1}", freq, BLCKRatio));
                if (sResponseData.IndexOf("\"SetClock\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string sReturnData1 = sResponseData.Substring((sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase))).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                        return sReturnData1.Equals("True", StringComparison.InvariantCultureIgnoreCase);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return false;
        }

        /// <summary>        
        /// ClockチップからCPUクロックを取得します
        /// <para>Getting CPU clock from Clock chip</para>
        /// </summary>        
        /// <returns>CPUクロック値 | CPU clock value</returns>
        public double GetHWCPUClock()
        {
            double dReturnValue = 0;

            if (bInit)
            {
                // Works the same way as GetCPUClock but sends "?GetHWCPUClock " and looks for that
                // key. It returns 0 when initialization failed, when the key is absent, or when
                // parsing fails.
                Connection_WebServer("?GetHWCPUClock ");
                if (sResponseData.IndexOf("\"GetHWCPUClock\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        // The value is stripped the same way as in GetCPUClock and then parsed
                        // with the invariant culture, so a period is the decimal separator.
                        string sReturnData1 = sResponseData.Substring((sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase))).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                        dReturnValue = Convert.ToDouble(sReturnData1, System.Globalization.CultureInfo.InvariantCulture);

                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }

                }
            }

            return dReturnValue;
        }
    }
}
