// Stand-in for ServiceStack: the request/response abstractions (ServiceStack.Web) and their HttpListener
// implementation (ServiceStack.Host) used by the self-host.
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using ServiceStack.Web;

namespace ServiceStack.Web
{
    public interface IRequest
    {
        string Verb { get; }
        string PathInfo { get; }
        string ContentType { get; }
        NameValueCollection Headers { get; }
        NameValueCollection QueryString { get; }
        IDictionary<string, Cookie> Cookies { get; }
        string RemoteIp { get; }
        string UserHostAddress { get; }
        Dictionary<string, object> Items { get; }
        IResponse Response { get; }
        object Dto { get; set; }
        string GetRawBody();
    }

    public interface IResponse
    {
        int StatusCode { get; set; }
        string StatusDescription { get; set; }
        string ContentType { get; set; }
        bool IsClosed { get; }
        void AddHeader(string name, string value);
        void SetCookie(string name, string value, string path);
        /// <summary>Ends the request: nothing after the filter that calls it runs.</summary>
        void EndRequest();
    }

    public interface ITypedFilter<in T>
    {
        void Invoke(IRequest req, IResponse res, T dto);
    }
}

namespace ServiceStack.Host
{
    public class ListenerRequest : IRequest
    {
        private readonly HttpListenerRequest request;
        private string body;

        public ListenerRequest(HttpListenerContext context, string pathInfo)
        {
            request = context.Request;
            PathInfo = pathInfo;
            Response = new ListenerResponse(context.Response);
            Cookies = new Dictionary<string, Cookie>();
            foreach (Cookie cookie in request.Cookies)
            {
                Cookies[cookie.Name] = cookie;
            }
        }

        public string Verb => request.HttpMethod.ToUpperInvariant();
        public string PathInfo { get; }
        public string ContentType => request.ContentType;
        public NameValueCollection Headers => request.Headers;
        public NameValueCollection QueryString => request.QueryString;
        public IDictionary<string, Cookie> Cookies { get; }
        public string UserHostAddress => request.RemoteEndPoint?.Address.ToString();
        public Dictionary<string, object> Items { get; } = new Dictionary<string, object>();
        public IResponse Response { get; }
        public object Dto { get; set; }

        /// <summary>The client's address; the first X-Forwarded-For or the X-Real-IP entry when a proxy set one.</summary>
        public string RemoteIp
        {
            get
            {
                var forwarded = Headers["X-Forwarded-For"];
                if (!string.IsNullOrEmpty(forwarded))
                {
                    return forwarded.Split(',')[0].Trim();
                }
                return Headers["X-Real-IP"] ?? UserHostAddress;
            }
        }

        public string GetRawBody()
        {
            if (body == null)
            {
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
            }
            return body;
        }
    }

    public class ListenerResponse : IResponse
    {
        private readonly HttpListenerResponse response;

        public ListenerResponse(HttpListenerResponse response)
        {
            this.response = response;
            StatusCode = 200;
        }

        public int StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string ContentType { get; set; }
        public bool IsClosed { get; private set; }

        public void AddHeader(string name, string value) => response.AddHeader(name, value);

        public void SetCookie(string name, string value, string path) =>
            response.AppendHeader("Set-Cookie", name + "=" + value + "; path=" + path + "; HttpOnly");

        public void EndRequest() => IsClosed = true;

        /// <summary>Sends the status, the body (if any) and closes the response.</summary>
        public void Write(string text)
        {
            IsClosed = true;
            try
            {
                response.StatusCode = StatusCode;
                if (!string.IsNullOrEmpty(StatusDescription))
                {
                    var description = StatusDescription.Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
                    response.StatusDescription = description.Length > 512 ? description.Substring(0, 512) : description;
                }
                var bytes = text == null || StatusCode == 204 || StatusCode == 304 ? new byte[0] : Encoding.UTF8.GetBytes(text);
                if (ContentType != null && bytes.Length > 0)
                {
                    response.ContentType = ContentType;
                }
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.Close();
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // The client went away before the answer was sent.
                response.Abort();
            }
        }
    }
}
