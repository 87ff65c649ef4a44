// Stand-in for ServiceStack: request/response metadata (routes, API docs attributes, return markers, response status).
using System.Net;

namespace ServiceStack
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string path) : this(path, null) { }
        public RouteAttribute(string path, string verbs) { Path = path; Verbs = verbs; }
        public string Path { get; set; }
        public string Verbs { get; set; }
        public string Summary { get; set; }
        public string Notes { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class ApiMemberAttribute : Attribute
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string DataType { get; set; }
        public bool IsRequired { get; set; }
        public string ParameterType { get; set; }
        public string Route { get; set; }
        public bool AllowMultiple { get; set; }
        public string Format { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ApiAttribute : Attribute
    {
        public ApiAttribute() { }
        public ApiAttribute(string description) { Description = description; }
        public string Description { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class ApiAllowableValuesAttribute : Attribute
    {
        public ApiAllowableValuesAttribute(string name) { Name = name; }
        public ApiAllowableValuesAttribute(string name, Type enumType) : this(name) { Values = Enum.GetNames(enumType); }
        public ApiAllowableValuesAttribute(string name, params string[] values) : this(name) { Values = values; }
        public string Name { get; set; }
        public string[] Values { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class ApiResponseAttribute : Attribute
    {
        public ApiResponseAttribute(HttpStatusCode statusCode, string description) { StatusCode = (int)statusCode; Description = description; }
        public int StatusCode { get; set; }
        public string Description { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TagAttribute : Attribute
    {
        public TagAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    [Flags]
    public enum Feature
    {
        None = 0, Metadata = 1, All = int.MaxValue,
    }

    /// <summary>Where a request may come from or be seen; only None is used (hide from metadata).</summary>
    [Flags]
    public enum RequestAttributes : long { None = 0, Any = -1 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class RestrictAttribute : Attribute
    {
        public RequestAttributes VisibilityTo { get; set; } = RequestAttributes.Any;
    }

    /// <summary>Razor view to render an HTML answer with; this host answers JSON only.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class DefaultViewAttribute : Attribute
    {
        public DefaultViewAttribute(string view) { View = view; }
        public string View { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class CompressResponseAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class ClientCanSwapTemplatesAttribute : Attribute { }

    public interface IReturn { }
    public interface IReturn<T> : IReturn { }
    public interface IReturnVoid : IReturn { }
    public interface IPut { }

    public class ResponseStatus
    {
        public ResponseStatus() { }
        public ResponseStatus(string errorCode, string message = null) { ErrorCode = errorCode; Message = message; }
        public string ErrorCode { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }
    }
}

namespace ServiceStack.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public class ExcludeAttribute : Attribute
    {
        public ExcludeAttribute(Feature feature) { Feature = feature; }
        public Feature Feature { get; set; }
    }
}

namespace ServiceStack.Model
{
    public interface IHasId<T> { T Id { get; } }
}
