/*
 * Sends SMBus byte, word and block read and write commands as HTTP POST requests to a local web
 * server and parses plain values out of its replies. The constructor builds the endpoint from the
 * port and path, then calls Initialization once and keeps the outcome in bInit; when that outcome
 * is false, every later operation skips the request and returns 0, false or a zeroed buffer. Each
 * operation encodes its arguments into a query string and calls Connection_WebServer, which stores
 * the decoded reply in sResponseData. The operation then checks that the reply names the same
 * command before taking the text after the first colon as its value. Because the request and
 * response text live in instance fields, each call overwrites the previous call's data.
 */
using System;
using System.Windows;
using System.Net;
using System.Text;
using System.IO;
using Microsoft.Win32;

using CommandCenter.Class;

namespace CommandCenter.Class
{
    /// <summary>
    /// External SMBus
    /// </summary>
    class SMBus
    {
        /// <summary>
        /// Local TCP port of the server; the constructor defaults it to 2664.
        /// </summary>
        public uint uPortNumber { get; protected set; }
        /// <summary>
        /// Path placed after the port and before the query in every request URL.
        /// </summary>
        public String sAbsolutePath { get; protected set; }

        /// <summary>
        /// Last request URL and its HTML-decoded reply. Connection_WebServer clears both first, so
        /// a failed request leaves the reply empty and every parser's command-name check then
        /// fails.
        /// </summary>
        protected String sRequestData   = "";
        protected String sResponseData  = "";
        /// <summary>
        /// Status text of the last request: "OK" on success, the WebExceptionStatus name on a web
        /// failure, and empty for statuses the switch does not list.
        /// </summary>
        String sWebException            = "";

        /// <summary>
        /// Outcome of the single Initialization call made by the constructor; every read and write
        /// checks it before sending anything.
        /// </summary>
        bool bInit                      = false;

        /// <summary>
        /// Constructor Init
        /// </summary>
        public SMBus(uint _uPortNumber = 2664)
        {
            sRequestData    = "";
            sResponseData   = "";
            sWebException   = "";

            uPortNumber     = 0;
            uPortNumber     = _uPortNumber;

            // Must be set before Initialization runs, because Connection_WebServer builds the URL
            // from it.
            sAbsolutePath = "/PELRAVELDriver/SMBus";

            bInit           = Initialization();
        }

        /// <summary>
        /// Reads a string value under LocalMachine, from the 64-bit view when bIS64 is set. Returns
        /// the stored value when present and strDefault when the subkey exists but the value does
        /// not. Returns "N/A" when the subkey is missing or when reading or casting the value
        /// throws; for example, a DWORD value fails the String cast.
        /// </summary>
        String GetRegString(String strKeyName, String strValueName, String strDefault = "", RegistryHive hBaseKey = RegistryHive.LocalMachine, Boolean bIS64 = false)
        {
            Object obValue = null;
            RegistryKey regkey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Default);

            regkey = regkey.OpenSubKey(strKeyName);

            if (regkey != null)
            {
                try
                {
                    obValue = regkey.GetValue(strValueName);
                    if (obValue != null)    strDefault = (String)obValue;

                    regkey.Close();                    
                }
                catch (Exception e)
                {
                    strDefault = "N/A";
                    Class_LogMessage.WriteLog(String.Format("Class_SMB GetRegString {0} Fail : {1}", strValueName, e.ToString()), true);
                }
            }
            else
            {
                strDefault = "N/A";
            }

            return strDefault;
        }

        protected Boolean Connection_WebServer(String sQuery)
        {
            sRequestData = "";
            sResponseData = "";

            // EscapeUriString percent-encodes the spaces that separate the command from its
            // arguments, as in "?Read_byte Address_80|Offset_0".
            sRequestData = Uri.EscapeUriString(String.Format("http://localhost:{0}{1}{2}", uPortNumber.ToString(), sAbsolutePath, sQuery));
            sWebException = "";

            try
            {
                Class_LogMessage.WriteLog(sQuery, false);

                WebRequest oRequest = WebRequest.Create(sRequestData);
                oRequest.Timeout = 500;
                oRequest.Method = "POST";
                String sPostData = "";
                Byte[] bPostByte = Encoding.UTF8.GetBytes(sPostData);
                oRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is 0 because the body is empty; all arguments travel in the query
                // string.
                oRequest.ContentLength = bPostByte.Length;

                Stream oPostData = oRequest.GetRequestStream();
                oPostData.Write(bPostByte, 0, bPostByte.Length);
                oPostData.Close();
                WebResponse oResponse = oRequest.GetResponse();

                oPostData = oResponse.GetResponseStream();
                StreamReader oRd = new StreamReader(oPostData);
                String result = oRd.ReadToEnd();
                oRd.Close();
                oPostData.Close();
                oResponse.Close();
                // Decoding turns entities such as &quot; back into quotes, so replies sent that
                // way still match the quoted command-name searches below.
                sResponseData = WebUtility.HtmlDecode(result);

                sWebException = "OK";
                result = "";
            }
            catch (WebException webEx)
            {
                // Only the status name is kept; sResponseData stays empty, so the caller falls
                // back to its default result.
                switch (webEx.Status)
                { 
                    case WebExceptionStatus.CacheEntryNotFound                  : sWebException = "CacheEntryNotFound"; break;
                    case WebExceptionStatus.ConnectFailure                      : sWebException = "ConnectFailure";     break;
                    case WebExceptionStatus.ConnectionClosed                    : sWebException = "ConnectionClosed";   break;
                    case WebExceptionStatus.KeepAliveFailure                    : sWebException = "KeepAliveFailure";   break;
                    case WebExceptionStatus.MessageLengthLimitExceeded          : sWebException = "MessageLengthLimitExceeded";  break;
                    case WebExceptionStatus.NameResolutionFailure               : sWebException = "NameResolutionFailure";       break;
                    case WebExceptionStatus.Pending                             : sWebException = "Pending";     break;
                    case WebExceptionStatus.PipelineFailure                     : sWebException = "PipelineFailure";     break;
                    case WebExceptionStatus.ProtocolError                       : sWebException = "ProtocolError";       break;
                    case WebExceptionStatus.ProxyNameResolutionFailure          : sWebException = "ProxyNameResolutionFailure";  break;
                    case WebExceptionStatus.ReceiveFailure                      : sWebException = "ReceiveFailure";      break;
                    case WebExceptionStatus.RequestCanceled                     : sWebException = "RequestCanceled";     break;
                    case WebExceptionStatus.RequestProhibitedByCachePolicy      : sWebException = "RequestProhibitedByCachePolicy";  break;
                    case WebExceptionStatus.RequestProhibitedByProxy            : sWebException = "RequestProhibitedByProxy";    break;
                    case WebExceptionStatus.SecureChannelFailure                : sWebException = "SecureChannelFailure";        break;
                    case WebExceptionStatus.SendFailure                         : sWebException = "SendFailure";         break;
                    case WebExceptionStatus.ServerProtocolViolation             : sWebException = "ServerProtocolViolation";     break;
                    case WebExceptionStatus.Success                             : sWebException = "Success";     break;
                    case WebExceptionStatus.Timeout                             : sWebException = "Timeout";     break;
                    case WebExceptionStatus.TrustFailure                        : sWebException = "TrustFailure";        break;
                    case WebExceptionStatus.UnknownError                        : sWebException = "UnknownError";        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the Initialization command and returns true only when the reply contains
        /// "Initialization": and the text after the first colon, with spaces, colons and closing
        /// braces removed, equals True ignoring case. Example: {"Initialization": true} reduces to
        /// "true" and so returns true. Calling it again gives a fresh result but leaves bInit
        /// unchanged.
        /// </summary>
        public Boolean Initialization()
        {
            Connection_WebServer("?Initialization Data_False");

            if (sResponseData.IndexOf("\"Initialization\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                try
                {
                    return sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "").Equals("True", StringComparison.InvariantCultureIgnoreCase);
                }
                catch (Exception e)
                {
                    Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                }
            }

            return false;
        }

        /// <summary>
        /// Reads one byte at Offset from the device at Address. Returns 0 when the instance is not
        /// initialized, when the reply lacks "Read_byte":, or when the value does not convert.
        /// </summary>
        public Byte ByteRead(Byte Address, Byte Offset)
        {
            Byte ret = 0x00;

            if (bInit)
            {
                Connection_WebServer(String.Format("?Read_byte Address_{0}|Offset_{1}", Address, Offset));

                if (sResponseData.IndexOf("\"Read_byte\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        // Example: {"Read_byte": 12} gives ": 12}", then "12", then 12. A reply
                        // value of 300 throws OverflowException, which is logged, and ret stays 0.
                        ret = Convert.ToByte(sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", ""));
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                    }
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Writes one byte and returns true only when the server answers True. Any other reply, a
        /// failed request or an uninitialized instance gives false.
        /// </summary>
        public Boolean ByteWrite(Byte Address, Byte Offset, Byte Data)
        {
            if (bInit)
            {
                Connection_WebServer(String.Format("?Write_byte Address_{0}|Offset_{1}|Data_{2}", Address, Offset, Data));

                if (sResponseData.IndexOf("\"Write_byte\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        return sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "").Equals("True", StringComparison.InvariantCultureIgnoreCase);
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Parses the reply the same way as ByteRead, but for the Block_Read1 command, and returns
        /// one byte.
        /// </summary>
        public Byte WordOfBlockRead(Byte Address, Byte Offset)
        {
            Byte ret = 0x00;

            if (bInit)
            {
                Connection_WebServer(String.Format("?Block_Read1 Address_{0}|Offset_{1}", Address, Offset));

                if (sResponseData.IndexOf("\"Block_Read1\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        ret = Convert.ToByte(sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", ""));
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns a 16-bit value from Block_Read2. The reply must fit 0 to 65535; otherwise the
        /// overflow is logged and 0 is returned.
        /// </summary>
        public UInt16 WordOfBlockRead2(Byte Address, Byte Offset)
        {
            UInt16 ret = 0x00;

            if (bInit)
            {
                Connection_WebServer(String.Format("?Block_Read2 Address_{0}|Offset_{1}", Address, Offset));

                if (sResponseData.IndexOf("\"Block_Read2\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        ret = Convert.ToUInt16(sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", ""));
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Always replaces pblock with a new zeroed 256-byte array, so the caller's old array is
        /// never written and uninitialized or failed calls hand back all zeros.
        /// </summary>
        public void WordOfBlockRead3(Byte Address, Byte Offset, ref Byte[] pblock)
        {
            pblock = new byte[256];

            if (bInit)
            {
                Connection_WebServer(String.Format("?Block_Read3 Address_{0}|Offset_{1}", Address, Offset));
                if (sResponseData.IndexOf("\"Block_Read3\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        // The reply holds '|'-separated decimal bytes. For example,
                        // {"Block_Read3": 1|2|3} reduces to "1|2|3" and fills pblock[0..2] with 1,
                        // 2 and 3; the rest stay zero.
                        String[] saData = sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "").Split('|');

                        // A bad entry, or more than 256 entries, throws inside the loop; the
                        // exception is logged and entries already stored are kept.
                        for (int i = 0; i < saData.Length; i++)
                            pblock[i] = Convert.ToByte(saData[i]);
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one byte with the Block_Write1 command; the result follows the same rules as
        /// ByteWrite.
        /// </summary>
        public Boolean WordOfBlockWrite(Byte Address, Byte Offset, Byte Data)
        {
            if (bInit)
            {
                Connection_WebServer(String.Format("?Block_Write1 Address_{0}|Offset_{1}|Data_{2}", Address, Offset, Data));

                if (sResponseData.IndexOf("\"Block_Write1\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        return sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "").Equals("True", StringComparison.InvariantCultureIgnoreCase);
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes a 16-bit value, sent as a decimal number, with the Block_Write2 command; the
        /// result follows the same rules as ByteWrite.
        /// </summary>
        public Boolean WordOfBlockWrite2(Byte Address, Byte Offset, UInt16 Data)
        {
            if (bInit)
            {
                Connection_WebServer(String.Format("?Block_Write2 Address_{0}|Offset_{1}|Data_{2}", Address, Offset, Data));

                if (sResponseData.IndexOf("\"Block_Write2\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        return sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "").Equals("True", StringComparison.InvariantCultureIgnoreCase);
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sends Size as given, alongside every element of pblock; the two are not compared here.
        /// Returns true only on a True reply.
        /// </summary>
        public Boolean WordOfBlockWrite3(Byte Address, Byte Offset, Byte Size, Byte[] pblock)
        {
            if (bInit)
            {
                // An empty pblock still sends one value, Value_0; a null pblock throws at the
                // Length check.
                String sData = "Value_0";

                if(pblock.Length > 0)
                {
                    // Example: pblock {1, 2, 3} gives "Value_1|2|3", which is appended after Size
                    // as the last argument.
                    sData = String.Format("Value_{0}", pblock[0]);

                    for (int i = 1; i < pblock.Length; i++)
                        sData += String.Format("|{0}", pblock[i]);
                }

                Connection_WebServer(String.Format("?Block_Write3 Address_{0}|Offset_{1}|Size_{2}|{3}", Address, Offset, Size, sData));

                if (sResponseData.IndexOf("\"Block_Write3\":", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    try
                    {
                        return sResponseData.Substring(sResponseData.IndexOf(":", StringComparison.InvariantCultureIgnoreCase)).Replace(" ", string.Empty).Replace(":", "").Replace("}", "").Equals("True", StringComparison.InvariantCultureIgnoreCase);
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(sResponseData + " : " + e.ToString(), false);
                    }
                }
            }

            return false;
        }
    }
}
