/*
 * Reads and sets tally states on a remote device over its JSON web API, through one shared
 * instance created on first use. SetTallyState sends a PUT with a one-second timeout, and any
 * failure of the request is only logged. GetTallyState fetches all states and turns the input
 * states into a dictionary whose keys count up from a fixed start number. It returns null on
 * failure, except that a 503 reply is raised as TimeoutException. Each call builds and disposes
 * its own HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QUALETRO.WebServiceModel;
using Utilities.Device;

namespace QUALETRO.Device
{
    public class WebHelper
    {
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(WebHelper)));
        /// <summary>
        /// Created on first access through Instance and reused afterwards.
        /// </summary>
        static WebHelper instance = null;

        WebHelper()
        {

        }
        public static WebHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WebHelper();
                }

                return instance;
            }
        }
        public async Task SetTallyState(string url, int index, bool state, string token)
        {
            var request = new SetTallyStatusRequest
            {
                AuthToken = token,
                Enabled = state,
                Version = "v1",
                Index = index
            };

            HttpClientHandler handler = new HttpClientHandler();

            string jsonContent = JsonConvert.SerializeObject(request);
            // A trailing slash is added only when it is missing, so "base" and "base/" both give
            // base/api/v2/tally/3 for index 3.
            string startUrl = url.EndsWith("/") ? url : url + "/";
            var formattedUrl = $"{startUrl}api/v2/tally/{index}";
            using HttpClient httpClient = new HttpClient(handler);
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // A request taking longer than one second is cancelled and ends in the catch below.
            httpClient.Timeout = TimeSpan.FromSeconds(1);
            var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            try
            {
                using var result = await httpClient.PutAsync(formattedUrl, content).ConfigureAwait(false);
                if (!result.IsSuccessStatusCode)
                {
                    var response = await result.Content.ReadAsStringAsync().ConfigureAwait(false);
                    Log.Error(response);
                }
            }
            catch (Exception eX)
            {
                // Only the stack trace is logged, and the exception does not reach the caller.
                Log.Error(eX.StackTrace);
            }
        }
        public async Task<Dictionary<uint, bool>> GetTallyState(string url, bool isDecoder)
        {
            var values = new Dictionary<uint, bool>();
            GetTallyStatusResponse responseStatus = null;
            HttpClientHandler handler = new HttpClientHandler();
            
            string startUrl = url.EndsWith("/") ? url : url + "/";
            var formattedUrl = $"{startUrl}api/v2/tally";

            using HttpClient client = new HttpClient(handler);
            HttpResponseMessage result = null;
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            try
            {
                result = await client.GetAsync(formattedUrl).ConfigureAwait(false);
                if (result.IsSuccessStatusCode)
                {
                    var response = await result.Content.ReadAsStringAsync().ConfigureAwait(false);
                    responseStatus = JsonConvert.DeserializeObject<GetTallyStatusResponse>(response);
                }
                else
                {
                    Log.Error("GetTallyState failed.");
                }
            }
            catch (Exception eX)
            {
                Log.Error(eX);
            }

            // With no parsed body, a 503 reply becomes a TimeoutException for the caller. A
            // request that threw, including one that timed out, leaves result null, so the method
            // returns null instead.
            if (responseStatus == null)
            {
                if (result?.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable)
                {
                    throw new TimeoutException();
                }
                Log.Error("Deserialize failed ?");
                return null;
            }
            // Keys start at 54 for a decoder and at 44 otherwise, one per input state in order.
            // For example, a decoder reporting three states gives keys 54, 55 and 56.
            var ioOutStart = isDecoder ? 54 : 44;
            var ioInCount = responseStatus.InputStates.Count;
            for (int i = 0; i < ioInCount; i++)
            {
                values.Add((uint)(ioOutStart + i), responseStatus.InputStates[i]);
            }
            return values;
        }
        private static bool AlwaysGoodCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
