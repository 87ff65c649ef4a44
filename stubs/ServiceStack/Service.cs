// Stand-in for ServiceStack: the Service base class, HttpResult/HttpError, error messages and the small
// extension methods the services call (IsEmpty, Localize).
using System.Data;
using System.Net;
using ServiceStack.Data;
using ServiceStack.Web;

namespace ServiceStack
{
    public interface IService { }

    public interface IRequiresRequest
    {
        IRequest Request { get; set; }
    }

    public interface IServiceBase : IRequiresRequest
    {
        T TryResolve<T>();
    }

    /// <summary>Base class of the web services: public methods Get/Post/Put/Delete/Patch/Any(RequestDto) answer requests.</summary>
    public abstract class Service : IService, IServiceBase, IDisposable
    {
        private IDbConnection db;

        public virtual IRequest Request { get; set; }

        public virtual IResponse Response => Request?.Response;

        public virtual IDbConnection Db => db ?? (db = TryResolve<IDbConnectionFactory>().OpenDbConnection());

        public virtual T TryResolve<T>() => HostContext.Container == null ? default(T) : HostContext.Container.TryResolve<T>();

        public virtual TUserSession SessionAs<TUserSession>() => Request.SessionAs<TUserSession>();

        public virtual void Dispose()
        {
            db?.Dispose();
            db = null;
        }
    }

    /// <summary>A response with its own HTTP status (and description).</summary>
    public class HttpResult
    {
        public HttpResult(object response, HttpStatusCode statusCode)
        {
            Response = response;
            StatusCode = statusCode;
        }

        public object Response { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public int Status { get => (int)StatusCode; set => StatusCode = (HttpStatusCode)value; }
        public string StatusDescription { get; set; }
    }

    /// <summary>An exception that is answered with its HTTP status.</summary>
    public class HttpError : Exception
    {
        public HttpError(HttpStatusCode statusCode, string errorMessage) : this(statusCode, statusCode.ToString(), errorMessage) { }

        public HttpError(HttpStatusCode statusCode, string errorCode, string errorMessage) : base(errorMessage ?? errorCode)
        {
            StatusCode = statusCode;
            ErrorCode = errorCode;
            StatusDescription = errorCode;
        }

        public HttpStatusCode StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string ErrorCode { get; set; }
        public object Response { get; set; }

        public static Exception Unauthorized(string message) => new HttpError(HttpStatusCode.Unauthorized, message);
        public static Exception Forbidden(string message) => new HttpError(HttpStatusCode.Forbidden, message);
        public static Exception NotFound(string message) => new HttpError(HttpStatusCode.NotFound, message);
    }

    public static class ErrorMessages
    {
        public const string InvalidUsernameOrPassword = "Invalid UserName or Password";
        public const string WindowsAuthFailed = "Windows Auth Failed";
        public const string NotAuthenticated = "Not Authenticated";
        public const string InvalidRole = "Invalid Role";
        public const string InvalidPermission = "Invalid Permission";
    }

    public static class ServiceStackExtensions
    {
        /// <summary>The text for the request's language; this stand-in has English only.</summary>
        public static string Localize(this string text, IRequest request) => text;

        public static bool IsEmpty<T>(this ICollection<T> collection) => collection == null || collection.Count == 0;
    }
}
