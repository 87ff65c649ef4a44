/*
 * Queries and sets processor values such as ratios, multipliers, clocks, temperatures, mailbox
 * data and power limits through a local HTTP service. Each public method builds a query, posts it
 * through Connection_WebServer to localhost on uPortNumber under sAbsolutePath, and then scans the
 * decoded reply left in sResponseData. A reply is expected to look like a one-key object, for
 * example {"GetTDP": 65}; the value is cut out after the first colon and then converted. The
 * constructor runs Initialization once and stores its result in bInit. Every method except
 * Initialization does nothing and returns its default when bInit is false.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace CommandCenter.Class
{
    /// <summary>
    /// Holds the connection settings plus the text of the last request and reply. Each call
    /// replaces that text, so the fields only ever describe the most recent exchange.
    /// </summary>
    class CPU
    {
        /// <summary>
        /// Set by the constructor, 2664 unless the caller passes another port.
        /// </summary>
        public uint uPortNumber{get; protected set;}
        /// <summary>
        /// Joined directly between the port and the query, so it must start with a slash and every
        /// query must start with '?'.
        /// </summary>
        public string sAbsolutePath{get; protected set;}
        /// <summary>
        /// Full escaped URL of the last request.
        /// </summary>
        protected string sRequestData = "";
        /// <summary>
        /// HTML-decoded body of the last reply. It is empty after a failed request, so every key
        /// check fails and the caller gets its default value.
        /// </summary>
        protected string sResponseData = "";

        /// <summary>
        /// Holds "OK" after a successful exchange, or the WebExceptionStatus name after a failure.
        /// It is cleared at the start of each request.
        /// </summary>
        private string sWebException = "";
        /// <summary>
        /// Set only by the constructor. Calling Initialization later does not change it.
        /// </summary>
        private bool bInit = false;

        /// <summary>
        /// Values count from zero, so each member's value is one less than the core count in its
        /// name (Ratio_Limit_4Core is 3). Ratio_GPU follows at 16.
        /// </summary>
        public enum APPLY_CPU_MONITOR
        {
            Ratio_Limit_1Core = 0,
            Ratio_Limit_2Core = 1,
            Ratio_Limit_3Core = 2,
            Ratio_Limit_4Core = 3,
            Ratio_Limit_5Core = 4,
            Ratio_Limit_6Core = 5,
            Ratio_Limit_7Core = 6,
            Ratio_Limit_8Core = 7,
            Ratio_Limit_9Core = 8,
            Ratio_Limit_10Core = 9,
            Ratio_Limit_11Core = 10,
            Ratio_Limit_12Core = 11,
            Ratio_Limit_13Core = 12,
            Ratio_Limit_14Core = 13,
            Ratio_Limit_15Core = 14,
            Ratio_Limit_16Core = 15,
            Ratio_GPU = 16,
        };

        /// <summary>
        /// GetCPUInfo sends the numeric value, not the name. Inserting or reordering members would
        /// change what is requested from the service.
        /// </summary>
        public enum CPUFEATURE
        {
            CPU_ID = 0, // GetCPUInfo
            CPU_MARKET_NAME = 1,
            CPUName = 2,
            Code = 3,
            Package = 4,
            Technology = 5,
            Revisions = 6,
            Specification = 7,
            Instructions = 8,
            L1_Data = 9,
            L1_Inst = 10,
            Level2 = 11,
            Level3 = 12,
            Default = 13,
            
        };

        /// <summary>
        /// The port and path must be set before Initialization runs, because it builds its URL from
        /// them.
        /// </summary>
        public CPU(uint _uPortNumber = 2664)
        {
            sRequestData = "";
            sResponseData = "";

            sWebException = "";

            uPortNumber = 0;

            uPortNumber = _uPortNumber;
            sAbsolutePath = "/PELRAVELDriver/CPU";

            // If the service does not answer, the reply is empty and Initialization returns false.
            // The instance then returns only defaults for its whole lifetime.
            bInit = Initialization();
        }

        protected bool Connection_WebServer(string sQuery)
        {
            // Clearing first means a failed request leaves an empty reply rather than the previous
            // call's reply, which a later key check could otherwise match.
            sRequestData = "";
            sResponseData = "";

            // 특수 문자 처리 방법
            sRequestData = Uri.EscapeUriString(string.Format("http://localhost:{0}{1}{2}", uPortNumber.ToString(), sAbsolutePath, sQuery));
            sWebException = "";

            try
            {
                // The URL always starts with http, so the cast yields an HttpWebRequest.
                HttpWebRequest request = WebRequest.Create(sRequestData) as HttpWebRequest;
                // Timeout in milliseconds. A service slower than half a second yields the Timeout
                // status and an empty reply.
                request.Timeout = 500;
                // All parameters travel in the query string, and the POST body is empty.
                request.Method = "POST";

                string postData = "";
                byte[] sentData = Encoding.UTF8.GetBytes(postData);
                request.ContentType = "application/x-www-form-urlencoded";
                // The length, zero here, must be set before GetRequestStream is called.
                request.ContentLength = sentData.Length;
                Stream sendStream = request.GetRequestStream();
                sendStream.Write(sentData, 0, sentData.Length);
                sendStream.Close();

                // Throws WebException for HTTP error statuses (ProtocolError) as well as for
                // network failures, and both are handled by the catch below.
                WebResponse Response = request.GetResponse();
                Stream dataStream = Response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string Data = reader.ReadToEnd();
                reader.Close();
                dataStream.Close();
                Response.Close();

                // Decoding turns entities such as &quot; back into characters, so the
                // literal-quote key checks in the callers can match.
                sResponseData = WebUtility.HtmlDecode(Data);
                sWebException = "OK";

                Data = "";
            }
            catch (WebException e)
            {
                // Only the status is recorded. Statuses not listed here leave sWebException empty.
                // Exceptions other than WebException are not caught and reach the caller.
                switch(e.Status)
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

            // The result is always true, and no method here reads it.
            return true;
        }

        /// <summary>
        /// Returns true only when the reply carries the "Initialization" key and its cleaned value
        /// equals True, ignoring case. Every other case returns false.
        /// </summary>
        public bool Initialization()
        {
            Connection_WebServer("?Initialization ");

            // The search includes the quotes and the colon, so plain text that merely contains the
            // word does not count as an answer.
            if (sResponseData.IndexOf("\"Initialization\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                try
                {
                    // Cuts from the first colon anywhere in the reply, then drops all spaces,
                    // colons and closing braces. Example: {"Initialization": true} becomes ":
                    // true}" and then "true", which matches. A quoted value such as "true" keeps
                    // its quotes and does not match.
                    string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                    
                    return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
                }
                catch (Exception ex)
                {
                    // The full reply goes into the log together with the exception, to show what
                    // could not be parsed.
                    Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                }
            }

            return false;
        }
        /// <summary>
        /// Example: CPUFEATURE.L1_Data sends "?GetCPUInfo CPUFEATURE_9". Returns the cleaned value
        /// as text, or empty when not initialized or when the key is absent.
        /// </summary>
        public string GetCPUInfo(CPUFEATURE cpufeature)
        {
            string value = "";

            if (bInit)
            {
                Connection_WebServer(string.Format("?GetCPUInfo CPUFEATURE_{0}", (int)cpufeature));

                if (sResponseData.IndexOf("\"GetCPUInfo\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        // Because the cleaning removes every space, colon and closing brace, a
                        // multi-word answer comes back with its words run together.
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");
                        value = received;
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Fills the caller's max and pTurboRatio from one reply. Both keep whatever the caller
        /// passed in when bInit is false or the key is missing.
        /// </summary>
        public void GetCPUTurboRatio(ref int max, ref byte[] pTurboRatio)
        {
            if (bInit == true)
            {
                Connection_WebServer("?GetCPUTurboRatio ");

                if (sResponseData.IndexOf("\"GetCPUTurboRatio\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        // Example: a value of Max40;Trubo45|45|43 sets max to 40 and
                        // pTurboRatio[0..2] to 45, 45 and 43.
                        foreach (string s in received.Split(';'))
                        {
                            // Parts are matched by substring, and the tags "Max" and "Trubo" must
                            // appear exactly as written here for the part to be recognized.
                            if (s.Contains("Max"))
                            {
                                string tmpstring = s.Replace("Max", "");
                                max = Convert.ToInt32(tmpstring);
                            }
                            else if (s.Contains("Trubo"))
                            {
                                string tmpstring = s.Replace("Trubo","");
                                string[] each = tmpstring.Split('|');
                                // pTurboRatio must have at least as many entries as there are
                                // parts. Otherwise the IndexOutOfRangeException is logged after
                                // the earlier entries have already been written. A part above 255
                                // throws OverflowException in the same way.
                                for (int i = 0; i < each.Length; ++i)
                                    pTurboRatio[i] = Convert.ToByte(each[i]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }
        }

        /// <summary>
        /// Example: {"GetCPUMaxMinRatio": 48|8} sets max to 48 and min to 8. Both keep the caller's
        /// values when nothing is parsed.
        /// </summary>
        public void GetCPUMaxMinRatio(ref int max, ref int min)
        {
            if (bInit == true)
            {
                Connection_WebServer("?GetCPUMaxMinRatio ");

                if (sResponseData.IndexOf("\"GetCPUMaxMinRatio\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        string[] strRatio = received.Split('|');

                        // Split always returns at least one element, so this check always passes.
                        // An empty value makes Convert throw FormatException, which is logged, and
                        // max stays unchanged.
                        if (strRatio.Count() > 0)
                            max = Convert.ToInt32(strRatio[0]);
                        if (strRatio.Count() > 1)
                            min = Convert.ToInt32(strRatio[1]);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }
        }

        /// <summary>
        /// Example: core 2 and limit 45 send "Core_2|Limit_45". Returns true only when the service
        /// answers True.
        /// </summary>
        public bool SetCPUTurboRatio(int core, byte limit)
        {
            if (bInit)
            {
                Connection_WebServer(string.Format("?SetCPUTurboRatio Core_{0}|Limit_{1}", core, limit));

                if (sResponseData.IndexOf("\"SetCPUTurboRatio\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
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
        /// The value is parsed with the current culture's number format. A failure is logged and
        /// returns 0, so 0 also stands for "no answer".
        /// </summary>
        public float GetCPUMutilper()
        {
            float multiper = 0;

            if (bInit)
            {
                Connection_WebServer("?GetCPUMutilper ");

                if (sResponseData.IndexOf("\"GetCPUMutilper\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        multiper = (float)Convert.ToDouble(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return multiper;
        }

        /// <summary>
        /// Same request and parse pattern as GetCPUMutilper, using its own command key.
        /// </summary>
        public float GetRingMutilper()
        {
            float multiper = 0;

            if (bInit)
            {
                Connection_WebServer("?GetRingMutilper ");

                if (sResponseData.IndexOf("\"GetRingMutilper\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        multiper = (float)Convert.ToDouble(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return multiper;
        }

        /// <summary>
        /// Same pattern again. The key checked must match the command text exactly, apart from
        /// case.
        /// </summary>
        public float GetRingsetMutilper()
        {
            float multiper = 0;

            if (bInit)
            {
                Connection_WebServer("?GetRingsetMutilper ");

                if (sResponseData.IndexOf("\"GetRingsetMutilper\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        multiper = (float)Convert.ToDouble(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return multiper;
        }

        /// <summary>
        /// Example: command 1, id 0 and the default bdata send "Command_1|ID_0|Data_False", because
        /// a bool formats as True or False.
        /// </summary>
        public uint GetMailBoxData(int command, int id, bool bdata = false)
        {
            uint mailboxdata = 0;

            if (bInit)
            {
                Connection_WebServer(string.Format("?GetMailBoxData Command_{0}|ID_{1}|Data_{2}", command, id, bdata));

                if (sResponseData.IndexOf("\"GetMailBoxData\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        // A negative, fractional or non-numeric value throws, is logged, and
                        // leaves the result at 0, indistinguishable from a real 0.
                        mailboxdata = Convert.ToUInt32(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return mailboxdata;
        }

        /// <summary>
        /// Returns the raw unsigned number from the service. Any scaling is left to the caller.
        /// </summary>
        public uint GetMailBoxOffsetData(int id)
        {
            uint volt = 0;

            if (bInit)
            {
                Connection_WebServer(string.Format("?GetMailBoxOffsetData ID_{0}", id));

                if (sResponseData.IndexOf("\"GetMailBoxOffsetData\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        volt = Convert.ToUInt32(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return volt;
        }

        /// <summary>
        /// Example: {"GetCPUCoreAndThread": 8|16} sets core to 8 and thread to 16. The parts are
        /// parsed in order, so a bad second part still leaves core updated.
        /// </summary>
        public void GetCPUCoreAndThread(ref int core, ref int thread)
        {
            if (bInit == true)
            {
                Connection_WebServer("?GetCPUCoreAndThread ");

                if (sResponseData.IndexOf("\"GetCPUCoreAndThread\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        string[] strRatio = received.Split('|');

                        if (strRatio.Count() > 0)
                            core = Convert.ToInt32(strRatio[0]);
                        if (strRatio.Count() > 1)
                            thread = Convert.ToInt32(strRatio[1]);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike its neighbours, this method has no try block. A value that is not an integer
        /// makes Convert throw straight to the caller instead of returning 0.
        /// </summary>
        public int GetCPUCoreTemp()
        {
            int temp = 0;

            if (bInit)
            {
                Connection_WebServer("?GetCPUCoreTemp ");

                if (sResponseData.IndexOf("\"GetCPUCoreTemp\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    // Substring cannot fail here, because the key check above guarantees that the
                    // reply contains a colon.
                    string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                    temp = Convert.ToInt32(received);
                }
            }

            return temp;
        }

        /// <summary>
        /// Returns 0 when not initialized, when the key is absent, or when parsing fails and is
        /// logged.
        /// </summary>
        public int GetCPUCoreTempTjmax()
        {
            int tjmax = 0;

            if (bInit)
            {
                Connection_WebServer("?GetCPUCoreTempTjmax ");

                if (sResponseData.IndexOf("\"GetCPUCoreTempTjmax\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        tjmax = Convert.ToInt32(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return tjmax;
        }

        /// <summary>
        /// Sends four fields, with bvalue appearing as Vol_True or Vol_False. Returns true only on
        /// a True answer.
        /// </summary>
        public bool SetMailBoxData(int command, int id, uint data, bool bvalue = false)
        {
            if (bInit)
            {
                Connection_WebServer(string.Format("?SetMailBoxData Command_{0}|ID_{1}|Data_{2}|Vol_{3}", command, id, data, bvalue));

                if (sResponseData.IndexOf("\"SetMailBoxData\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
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
        /// Example: id 3 and data 100 send "ID_3|Data_100".
        /// </summary>
        public bool SetMailBoxOffsetData(int id, uint data)
        {
            if (bInit)
            {
                Connection_WebServer(string.Format("?SetMailBoxOffsetData ID_{0}|Data_{1}", id, data));

                if (sResponseData.IndexOf("\"SetMailBoxOffsetData\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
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
        /// Same pattern as the other multiplier getters, using the GetCPUsetMutilper key.
        /// </summary>
        public float GetCPUsetMutilper()
        {
            float multiper = 0;

            if (bInit)
            {
                Connection_WebServer("?GetCPUsetMutilper ");

                if (sResponseData.IndexOf("\"GetCPUsetMutilper\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        multiper = (float)Convert.ToDouble(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return multiper;
        }

        /// <summary>
        /// Sends EIST_True or EIST_False. Any answer other than True, including no answer, returns
        /// false.
        /// </summary>
        public bool SetCPUEIST(bool bvalue)
        {
            if (bInit)
            {
                Connection_WebServer(string.Format("?SetCPUEIST EIST_{0}", bvalue));

                if (sResponseData.IndexOf("\"SetCPUEIST\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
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
        /// Returns 0 when not initialized, when the key is absent, or when parsing fails and is
        /// logged.
        /// </summary>
        public double GetCoreClock()
        {
            double clock = 0;

            if (bInit)
            {
                Connection_WebServer("?GetCoreClock ");

                if (sResponseData.IndexOf("\"GetCoreClock\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        // The value passes through float before widening back to double, so it
                        // keeps only single precision. For example, 4012.345678 comes back as
                        // about 4012.3457.
                        clock = (float)Convert.ToDouble(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return clock;
        }

        /// <summary>
        /// The double is formatted with the current culture, so its decimal separator depends on
        /// the machine's settings.
        /// </summary>
        public bool SetCPUClock(double dvalue)
        {
            if (bInit)
            {
                Connection_WebServer(string.Format("?SetCPUClock Clock_{0}", dvalue));

                if (sResponseData.IndexOf("\"SetCPUClock\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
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
        /// Returns 0 when not initialized, when the key is absent, or when parsing fails and is
        /// logged.
        /// </summary>
        public float GetAPUFrequency()
        {
            float apuFreq = 0;

            if (bInit)
            {
                Connection_WebServer("?GetAPUFrequency ");

                if (sResponseData.IndexOf("\"GetAPUFrequency\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        apuFreq = (float)Convert.ToDouble(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return apuFreq;
        }

        /// <summary>
        /// Returns 0 when not initialized, when the key is absent, or when parsing fails and is
        /// logged.
        /// </summary>
        public int GetCoreNum()
        {
            int coreCount = 0;

            if (bInit)
            {
                Connection_WebServer("?GetCoreNum ");

                if (sResponseData.IndexOf("\"GetCoreNum\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        coreCount = Convert.ToInt32(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return coreCount;
        }

        /// <summary>
        /// Returns true only when the service answers True. Any other outcome, including an
        /// unreachable service, gives false.
        /// </summary>
        public bool AM3Plus()
        {
            if (bInit)
            {
                Connection_WebServer("?AM3Plus ");

                if (sResponseData.IndexOf("\"AM3Plus\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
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
        /// The value must be a whole number. Text such as 65.5 throws, is logged, and leaves 0.
        /// </summary>
        public int GetTDP()
        {
            int value = 0;

            if (bInit)
            {
                Connection_WebServer("?GetTDP ");

                if (sResponseData.IndexOf("\"GetTDP\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        value = Convert.ToInt32(received);
                    }
                    catch (Exception ex)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + ex.ToString(), false);
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Example: 95 and 65 send "Short_95|Long_65". Returns true only on a True answer.
        /// </summary>
        public bool SetPowerLimit(int ishort, int ilong)
        {
            if (bInit)
            {
                Connection_WebServer(string.Format("?SetPowerLimit Short_{0}|Long_{1}", ishort, ilong));

                if (sResponseData.IndexOf("\"SetPowerLimit\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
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
        /// Sends the SetPowerLimit command with a single Limit_ field and checks the SetPowerLimit
        /// key. The service can tell this request apart from SetPowerLimit only by its field name.
        /// </summary>
        public bool SetCurrentLimit(int limit)
        {
            if (bInit)
            {
                Connection_WebServer(string.Format("?SetPowerLimit Limit_{0}", limit));

                if (sResponseData.IndexOf("\"SetPowerLimit\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        string received = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "");

                        return received.Equals("True", StringComparison.InvariantCultureIgnoreCase);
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
