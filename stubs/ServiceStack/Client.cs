// Stand-in for ServiceStack: the service clients (JSON over HttpWebRequest, the request DTO's [Route] filled
// from its properties), WebServiceException and the ToUrl extensions that build those relative URLs.
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using ServiceStack.Text;

namespace ServiceStack
{
    public class JsonServiceClient : IDisposable
    {
        private readonly CookieContainer cookies = new CookieContainer();

        public JsonServiceClient(string baseUri) { BaseUri = baseUri; }

        public string BaseUri { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public ICredentials Credentials { get; set; }
        public bool AlwaysSendBasicAuthHeader { get; set; }
        public IWebProxy Proxy { get; set; }
        /// <summary>Called with each request before it is sent.</summary>
        public Action<HttpWebRequest> RequestFilter { get; set; }

        public TResponse Get<TResponse>(IReturn<TResponse> requestDto) => Send<TResponse>("GET", requestDto);
        public TResponse Post<TResponse>(IReturn<TResponse> requestDto) => Send<TResponse>("POST", requestDto);
        public TResponse Put<TResponse>(IReturn<TResponse> requestDto) => Send<TResponse>("PUT", requestDto);
        public TResponse Delete<TResponse>(IReturn<TResponse> requestDto) => Send<TResponse>("DELETE", requestDto);
        public TResponse Patch<TResponse>(IReturn<TResponse> requestDto) => Send<TResponse>("PATCH", requestDto);

        public Task<TResponse> GetAsync<TResponse>(IReturn<TResponse> requestDto) => SendAsync<TResponse>("GET", requestDto);
        public Task<TResponse> PostAsync<TResponse>(IReturn<TResponse> requestDto) => SendAsync<TResponse>("POST", requestDto);
        public Task<TResponse> PutAsync<TResponse>(IReturn<TResponse> requestDto) => SendAsync<TResponse>("PUT", requestDto);
        public Task<TResponse> DeleteAsync<TResponse>(IReturn<TResponse> requestDto) => SendAsync<TResponse>("DELETE", requestDto);
        public Task<TResponse> PatchAsync<TResponse>(IReturn<TResponse> requestDto) => SendAsync<TResponse>("PATCH", requestDto);

        public TResponse Send<TResponse>(string httpMethod, object requestDto) =>
            SendAsync<TResponse>(httpMethod, requestDto).ConfigureAwait(false).GetAwaiter().GetResult();

        /// <summary>
        /// Sends the DTO to its route; on 401 it is sent once more with the user name and password as Basic
        /// authentication. A non-2xx answer throws <see cref="WebServiceException"/>.
        /// </summary>
        public async Task<TResponse> SendAsync<TResponse>(string httpMethod, object requestDto)
        {
            var credential = Credentials?.GetCredential(new Uri(BaseUri), "Basic");
            var userName = UserName ?? credential?.UserName;
            var password = Password ?? credential?.Password;
            var sendBasicAuth = AlwaysSendBasicAuthHeader && userName != null;
            while (true)
            {
                try
                {
                    return await SendOnceAsync<TResponse>(httpMethod, requestDto, sendBasicAuth ? userName + ":" + password : null).ConfigureAwait(false);
                }
                catch (WebServiceException ex) when (ex.StatusCode == 401 && !sendBasicAuth && userName != null)
                {
                    sendBasicAuth = true;
                }
            }
        }

        private async Task<TResponse> SendOnceAsync<TResponse>(string httpMethod, object requestDto, string basicAuth)
        {
            var hasBody = httpMethod == "POST" || httpMethod == "PUT" || httpMethod == "PATCH";
            var request = (HttpWebRequest)WebRequest.Create(BaseUri.TrimEnd('/') + requestDto.ToUrl(httpMethod));
            request.Method = httpMethod;
            request.Accept = "application/json";
            request.CookieContainer = cookies;
            if (Proxy != null)
            {
                request.Proxy = Proxy;
            }
            if (basicAuth != null)
            {
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(basicAuth));
            }
            RequestFilter?.Invoke(request);
            if (hasBody)
            {
                var bytes = Encoding.UTF8.GetBytes(JsonSerializer.SerializeToString(requestDto, requestDto.GetType()));
                request.ContentType = "application/json";
                request.ContentLength = bytes.Length;
                using (var stream = await request.GetRequestStreamAsync().ConfigureAwait(false))
                {
                    await stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                }
            }
            try
            {
                using (var response = (HttpWebResponse)await request.GetResponseAsync().ConfigureAwait(false))
                {
                    var body = ReadBody(response);
                    if (typeof(TResponse) == typeof(string))
                    {
                        return (TResponse)(object)body;
                    }
                    return string.IsNullOrWhiteSpace(body) ? default(TResponse) : JsonSerializer.DeserializeFromString<TResponse>(body);
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse errorResponse)
            {
                using (errorResponse)
                {
                    var body = ReadBody(errorResponse);
                    ResponseStatus status = null;
                    try
                    {
                        status = JsonSerializer.DeserializeFromString<ErrorResponse>(body)?.ResponseStatus;
                    }
                    catch (Exception)
                    {
                        // The error body is not a JSON error response.
                    }
                    throw new WebServiceException(errorResponse.StatusDescription, ex)
                    {
                        StatusCode = (int)errorResponse.StatusCode,
                        StatusDescription = errorResponse.StatusDescription,
                        ResponseBody = body,
                        ResponseStatus = status,
                    };
                }
            }
        }

        private static string ReadBody(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public void Dispose() { }
    }

    /// <summary>The ProtoBuf client of the framework; this stand-in speaks JSON, which its host answers.</summary>
    public class ProtoBufServiceClient : JsonServiceClient
    {
        public ProtoBufServiceClient(string baseUri) : base(baseUri) { }
    }

    public class WebServiceException : Exception
    {
        public WebServiceException() { }
        public WebServiceException(string message) : base(message) { }
        public WebServiceException(string message, Exception innerException) : base(message, innerException) { }

        public int StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string ResponseBody { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
        public string ErrorCode => ResponseStatus?.ErrorCode ?? StatusDescription;
        public string ErrorMessage => ResponseStatus?.Message ?? Message;
    }

    public static class UrlExtensions
    {
        public static string ToGetUrl(this object requestDto) => requestDto.ToUrl("GET");
        public static string ToPostUrl(this object requestDto) => requestDto.ToUrl("POST");
        public static string ToPutUrl(this object requestDto) => requestDto.ToUrl("PUT");
        public static string ToDeleteUrl(this object requestDto) => requestDto.ToUrl("DELETE");

        /// <summary>
        /// The relative URL of the request: the [Route] for the verb whose variables are all set (the one with the
        /// most variables), with the other properties in the query string for verbs without a body. Without such
        /// a route: /json/reply/{RequestName}.
        /// </summary>
        public static string ToUrl(this object requestDto, string httpMethod = "GET", string formatFallbackToPredefinedRoute = null)
        {
            var type = requestDto.GetType();
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            string bestPath = null;
            HashSet<string> bestVariables = null;
            foreach (var route in type.AllAttributes<RouteAttribute>())
            {
                var verbs = route.Verbs?.ToUpperInvariant().Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (verbs != null && verbs.Length > 0 && !verbs.Contains(httpMethod.ToUpperInvariant()))
                {
                    continue;
                }
                var variables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                var segments = new List<string>();
                var complete = true;
                foreach (var segment in route.Path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!segment.StartsWith("{"))
                    {
                        segments.Add(segment);
                        continue;
                    }
                    var name = segment.Trim('{', '}', '*');
                    var value = properties.FirstOrDefault(p => p.Name.EqualsIgnoreCase(name))?.GetValue(requestDto);
                    if (value == null)
                    {
                        complete = false;
                        break;
                    }
                    variables.Add(name);
                    segments.Add(segment.EndsWith("*}")
                        ? string.Join("/", Format(value).Split('/').Select(Uri.EscapeDataString))
                        : Uri.EscapeDataString(Format(value)));
                }
                if (complete && (bestVariables == null || variables.Count > bestVariables.Count))
                {
                    bestPath = "/" + string.Join("/", segments);
                    bestVariables = variables;
                }
            }
            if (bestPath == null)
            {
                return "/" + (formatFallbackToPredefinedRoute ?? "json") + "/reply/" + type.Name;
            }
            var method = httpMethod.ToUpperInvariant();
            if (method == "POST" || method == "PUT" || method == "PATCH")
            {
                return bestPath;
            }
            var query = properties.Where(p => !bestVariables.Contains(p.Name))
                .Select(p => new { p.Name, Value = p.GetValue(requestDto) })
                .Where(p => p.Value != null && !(p.Value.GetType().IsValueType && p.Value.Equals(Activator.CreateInstance(p.Value.GetType()))))
                .Select(p => p.Name + "=" + Uri.EscapeDataString(Format(p.Value)))
                .ToList();
            return query.Count == 0 ? bestPath : bestPath + "?" + string.Join("&", query);
        }

        private static string Format(object value)
        {
            if (value is string text)
            {
                return text;
            }
            if (value is Enum || value is Guid || value.GetType().IsPrimitive || value is decimal)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return TypeSerializer.SerializeToString(value, value.GetType());
        }
    }
}
