// Stand-in for ServiceStack: the application host. A self-host on HttpListener that finds the request DTO by
// its [Route] templates and the HTTP verb, binds it from the route, query string and JSON body, calls the
// Service method named after the verb and writes the result as JSON.
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Authentication;
using Funq;
using ServiceStack.Auth;
using ServiceStack.Host;
using ServiceStack.Text;
using ServiceStack.Web;

namespace ServiceStack
{
    public interface IPlugin
    {
        void Register(IAppHost appHost);
    }

    public interface IAppHost
    {
        Container Container { get; }
        List<IPlugin> Plugins { get; }
        List<Action<IRequest, IResponse>> PreRequestFilters { get; }
        void RegisterService(Type serviceType);
        IAuthRepository GetAuthRepository(IRequest req = null);
    }

    public class HostConfig
    {
        public bool AllowSessionCookies { get; set; } = true;
        public bool UseSaltedHash { get; set; }
        public bool UseSameSiteCookies { get; set; }
        public bool DebugMode { get; set; }
        public string ApiVersion { get; set; }
        public string WebHostUrl { get; set; }
    }

    public static class HostContext
    {
        public static ServiceStackHost AppHost { get; internal set; }
        public static Container Container => AppHost?.Container;
        public static HostConfig Config => AppHost?.Config;

        public static T GetPlugin<T>() where T : class, IPlugin => AppHost?.Plugins.OfType<T>().FirstOrDefault();

        /// <summary>A service instance bound to the request, as the host would build it to answer one.</summary>
        public static T ResolveService<T>(IRequest req) where T : class
        {
            var service = (T)Container.CreateAutoWired(typeof(T));
            if (service is IRequiresRequest requiresRequest)
            {
                requiresRequest.Request = req;
            }
            return service;
        }
    }

    public abstract class ServiceStackHost : IAppHost, IDisposable
    {
        private static readonly string[] Verbs = { "GET", "POST", "PUT", "DELETE", "PATCH", "OPTIONS", "HEAD", "ANY" };
        private readonly Assembly[] serviceAssemblies;
        private readonly Dictionary<Type, Operation> operations = new Dictionary<Type, Operation>();
        private readonly List<RestPath> routes = new List<RestPath>();
        private readonly List<KeyValuePair<Type, Action<IRequest, IResponse, object>>> typedRequestFilters =
            new List<KeyValuePair<Type, Action<IRequest, IResponse, object>>>();
        private HttpListener listener;
        private string basePath = "";

        protected ServiceStackHost(string serviceName, params Assembly[] assembliesWithServices)
        {
            ServiceName = serviceName;
            serviceAssemblies = assembliesWithServices;
        }

        public string ServiceName { get; }
        public Container Container { get; } = new Container();
        public HostConfig Config { get; private set; } = new HostConfig();
        public List<IPlugin> Plugins { get; } = new List<IPlugin> { new PredefinedRoutesFeature() };
        public List<Action<IRequest, IResponse>> PreRequestFilters { get; } = new List<Action<IRequest, IResponse>>();

        public abstract void Configure(Container container);

        public void SetConfig(HostConfig config) => Config = config;

        public void ConfigurePlugin<T>(Action<T> configure) where T : class, IPlugin
        {
            foreach (var plugin in Plugins.OfType<T>())
            {
                configure(plugin);
            }
        }

        /// <summary>Runs the filter for every request DTO that is a T; a filter that ends the request stops it.</summary>
        public void RegisterTypedRequestFilter<T>(Func<Container, ITypedFilter<T>> filter) =>
            typedRequestFilters.Add(new KeyValuePair<Type, Action<IRequest, IResponse, object>>(
                typeof(T), (req, res, dto) => filter(Container).Invoke(req, res, (T)dto)));

        public virtual IAuthRepository GetAuthRepository(IRequest req = null) =>
            Container.TryResolve<IAuthRepository>() ?? Container.TryResolve<IUserAuthRepository>();

        public virtual ServiceStackHost Init()
        {
            HostContext.AppHost = this;
            Configure(Container);
            for (var i = 0; i < Plugins.Count; i++)
            {
                Plugins[i].Register(this);
            }
            foreach (var type in serviceAssemblies.SelectMany(a => a.GetTypes()))
            {
                if (typeof(IService).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    RegisterService(type);
                }
            }
            return this;
        }

        /// <summary>Makes each public Get/Post/Put/Delete/Patch/Any(RequestDto) method of the service answer its DTO's routes.</summary>
        public void RegisterService(Type serviceType)
        {
            foreach (var method in serviceType.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                var verb = method.Name.ToUpperInvariant();
                var parameters = method.GetParameters();
                if (!Verbs.Contains(verb) || parameters.Length != 1 || method.DeclaringType == typeof(object))
                {
                    continue;
                }
                var requestType = parameters[0].ParameterType;
                if (!operations.TryGetValue(requestType, out var operation))
                {
                    operations[requestType] = operation = new Operation { ServiceType = serviceType };
                    foreach (var route in requestType.AllAttributes<RouteAttribute>())
                    {
                        routes.Add(new RestPath(requestType, route.Path, route.Verbs));
                    }
                }
                else if (operation.ServiceType != serviceType)
                {
                    throw new AmbiguousMatchException(requestType.Name + " is handled by both " + operation.ServiceType.Name + " and " + serviceType.Name);
                }
                operation.Actions[verb] = method;
            }
        }

        public virtual ServiceStackHost Start(string urlBase)
        {
            if (!urlBase.EndsWith("/"))
            {
                urlBase += "/";
            }
            var afterScheme = urlBase.Substring(urlBase.IndexOf("://", StringComparison.Ordinal) + 3);
            basePath = afterScheme.Substring(afterScheme.IndexOf('/')).TrimEnd('/');
            listener = new HttpListener();
            listener.Prefixes.Add(urlBase);
            listener.Start();
            new Thread(Listen) { IsBackground = true, Name = ServiceName }.Start();
            return this;
        }

        public virtual void Stop()
        {
            listener?.Close();
            listener = null;
        }

        public virtual void Dispose()
        {
            Stop();
            if (HostContext.AppHost == this)
            {
                HostContext.AppHost = null;
            }
        }

        private void Listen()
        {
            var current = listener;
            while (current != null && current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => ProcessRequest(context));
            }
        }

        private void ProcessRequest(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            if (basePath.Length > 0 && path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(basePath.Length);
            }
            var req = new ListenerRequest(context, path);
            var res = (ListenerResponse)req.Response;
            object result;
            try
            {
                result = Execute(req, res);
            }
            catch (Exception ex)
            {
                result = ToErrorResult(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
            }
            if (!res.IsClosed)
            {
                WriteResult(res, result);
            }
            else
            {
                res.Write(null);
            }
        }

        private object Execute(ListenerRequest req, ListenerResponse res)
        {
            foreach (var filter in PreRequestFilters)
            {
                filter(req, res);
                if (res.IsClosed)
                {
                    return null;
                }
            }
            var match = FindRoute(req.Verb, req.PathInfo, out var routeVariables);
            if (match == null)
            {
                return new HttpResult(null, routeVariables == null ? HttpStatusCode.NotFound : HttpStatusCode.MethodNotAllowed);
            }
            var operation = operations[match];
            var action = operation.Actions.TryGetValue(req.Verb, out var m) ? m : operation.Actions["ANY"];
            if (GetPlugin<AuthFeature>() != null)
            {
                SessionFeature.AddSessionIdToRequestFilter(req, res, null);
            }
            var dto = req.Dto = CreateRequest(req, match, routeVariables);
            foreach (var filter in typedRequestFilters.Where(f => f.Key.IsInstanceOfType(dto)))
            {
                filter.Value(req, res, dto);
                if (res.IsClosed)
                {
                    return null;
                }
            }
            var authAttributes = action.AllAttributes<AuthenticateAttribute>()
                .Concat(operation.ServiceType.AllAttributes<AuthenticateAttribute>())
                .Concat(match.AllAttributes<AuthenticateAttribute>()).ToList();
            if (authAttributes.Count > 0)
            {
                AuthenticateAttribute.Authorize(req, res, authAttributes);
                if (res.IsClosed)
                {
                    return null;
                }
            }
            var service = Container.CreateAutoWired(operation.ServiceType);
            try
            {
                if (service is IRequiresRequest requiresRequest)
                {
                    requiresRequest.Request = req;
                }
                return action.Invoke(service, new[] { dto });
            }
            finally
            {
                (service as IDisposable)?.Dispose();
            }
        }

        private T GetPlugin<T>() where T : class, IPlugin => Plugins.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The request DTO whose route fits the path best (most literal segments, then a route naming the verb) and
        /// whose service answers the verb. <paramref name="variables"/> is null when no route fits the path at all.
        /// </summary>
        private Type FindRoute(string verb, string pathInfo, out Dictionary<string, string> variables)
        {
            var parts = pathInfo.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            variables = null;
            RestPath best = null;
            Dictionary<string, string> bestVariables = null;
            foreach (var route in routes)
            {
                var values = route.Match(parts);
                if (values == null)
                {
                    continue;
                }
                variables = variables ?? values;
                var actions = operations[route.RequestType].Actions;
                if ((route.Verbs != null && !route.Verbs.Contains(verb)) || !(actions.ContainsKey(verb) || actions.ContainsKey("ANY")))
                {
                    continue;
                }
                if (best == null || route.Score > best.Score)
                {
                    best = route;
                    bestVariables = values;
                }
            }
            // Predefined route: /json/reply/{RequestDtoName}
            if (best == null && parts.Length == 3 && parts[0].EqualsIgnoreCase("json") && parts[1].EqualsIgnoreCase("reply"))
            {
                var requestType = operations.Keys.FirstOrDefault(t => t.Name.EqualsIgnoreCase(parts[2]));
                variables = new Dictionary<string, string>();
                if (requestType != null && (operations[requestType].Actions.ContainsKey(verb) || operations[requestType].Actions.ContainsKey("ANY")))
                {
                    return requestType;
                }
            }
            if (best != null)
            {
                variables = bestVariables;
            }
            return best?.RequestType;
        }

        /// <summary>The request DTO from the JSON body, then the query string, then the route variables.</summary>
        private static object CreateRequest(IRequest req, Type requestType, Dictionary<string, string> routeVariables)
        {
            object dto = null;
            var body = req.Verb == "GET" || req.Verb == "HEAD" ? null : req.GetRawBody();
            if (!string.IsNullOrWhiteSpace(body))
            {
                dto = JsonSerializer.DeserializeFromString(body, requestType);
            }
            dto = dto ?? Activator.CreateInstance(requestType);
            foreach (string key in req.QueryString.AllKeys.Where(k => k != null))
            {
                SetMember(dto, key, req.QueryString[key]);
            }
            foreach (var pair in routeVariables)
            {
                SetMember(dto, pair.Key, pair.Value);
            }
            return dto;
        }

        private static void SetMember(object dto, string name, string value)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            var property = dto.GetType().GetProperty(name, flags);
            var field = property == null ? dto.GetType().GetField(name, flags) : null;
            var memberType = property?.PropertyType ?? field?.FieldType;
            if (memberType == null || (property != null && !property.CanWrite))
            {
                return;
            }
            object converted;
            try
            {
                converted = memberType == typeof(string) ? value : TypeSerializer.DeserializeFromString(value, memberType);
            }
            catch (Exception ex)
            {
                throw new SerializationException("'" + value + "' is not a valid value of " + name, ex);
            }
            if (property != null)
            {
                property.SetValue(dto, converted);
            }
            else
            {
                field.SetValue(dto, converted);
            }
        }

        private HttpResult ToErrorResult(Exception ex)
        {
            var httpError = ex as HttpError;
            var status = httpError?.StatusCode
                ?? (ex is ArgumentException || ex is SerializationException || ex is FormatException ? HttpStatusCode.BadRequest
                : ex is AuthenticationException ? HttpStatusCode.Unauthorized
                : ex is UnauthorizedAccessException ? HttpStatusCode.Forbidden
                : ex is NotImplementedException || ex is NotSupportedException ? HttpStatusCode.MethodNotAllowed
                : HttpStatusCode.InternalServerError);
            if (status == HttpStatusCode.InternalServerError)
            {
                Console.Error.WriteLine(ServiceName + ": " + ex);
            }
            var errorCode = httpError?.ErrorCode ?? ex.GetType().Name;
            return new HttpResult(httpError?.Response ?? new ErrorResponse
            {
                ResponseStatus = new ResponseStatus(errorCode, ex.Message) { StackTrace = Config.DebugMode ? ex.ToString() : null },
            }, status)
            {
                StatusDescription = httpError?.StatusDescription ?? ex.Message,
            };
        }

        private static void WriteResult(ListenerResponse res, object result)
        {
            var body = result;
            if (result is HttpResult httpResult)
            {
                res.StatusCode = httpResult.Status;
                res.StatusDescription = httpResult.StatusDescription ?? res.StatusDescription;
                body = httpResult.Response;
            }
            if (body == null && res.StatusCode == 200)
            {
                res.StatusCode = 204;
            }
            res.ContentType = res.ContentType ?? (body is string ? "text/plain; charset=utf-8" : "application/json; charset=utf-8");
            res.Write(body == null ? null : body as string ?? JsonSerializer.SerializeToString(body, body.GetType()));
        }

        private class Operation
        {
            public Type ServiceType;
            public readonly Dictionary<string, MethodInfo> Actions = new Dictionary<string, MethodInfo>();
        }

        /// <summary>A [Route] template: literal segments, {Variable} segments and a last {Variable*} that takes the rest of the path.</summary>
        private class RestPath
        {
            private readonly string[] segments;
            private readonly bool wildcard;

            public RestPath(Type requestType, string path, string verbs)
            {
                RequestType = requestType;
                Verbs = string.IsNullOrWhiteSpace(verbs) ? null
                    : verbs.ToUpperInvariant().Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                wildcard = segments.Length > 0 && segments[segments.Length - 1].EndsWith("*}");
                var literals = segments.Count(s => !s.StartsWith("{"));
                Score = literals * 100 + (Verbs != null ? 10 : 0) + (wildcard ? 0 : 1);
            }

            public Type RequestType { get; }
            public string[] Verbs { get; }
            public int Score { get; }

            /// <summary>The route's variables taken from the path, or null when the path does not fit.</summary>
            public Dictionary<string, string> Match(string[] parts)
            {
                var fixedCount = wildcard ? segments.Length - 1 : segments.Length;
                if (parts.Length < fixedCount || (!wildcard && parts.Length != segments.Length))
                {
                    return null;
                }
                var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < fixedCount; i++)
                {
                    if (segments[i].StartsWith("{") && segments[i].EndsWith("}"))
                    {
                        values[segments[i].Substring(1, segments[i].Length - 2)] = parts[i];
                    }
                    else if (!segments[i].EqualsIgnoreCase(parts[i]))
                    {
                        return null;
                    }
                }
                if (wildcard)
                {
                    var last = segments[segments.Length - 1];
                    values[last.Substring(1, last.Length - 3)] = string.Join("/", parts.Skip(fixedCount));
                }
                return values;
            }
        }
    }

    /// <summary>The body of an error answer.</summary>
    public class ErrorResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }

    /// <summary>The ASP.NET host of the framework; here it runs on the same HttpListener engine as the self-host.</summary>
    public abstract class AppHostBase : ServiceStackHost
    {
        protected AppHostBase(string serviceName, params Assembly[] assembliesWithServices) : base(serviceName, assembliesWithServices) { }
    }

    /// <summary>A stand-alone host answering on HttpListener: <c>new AppHost().Init().Start("http://127.0.0.1:8081/")</c>.</summary>
    public abstract class AppSelfHostBase : AppHostBase
    {
        protected AppSelfHostBase(string serviceName, params Assembly[] assembliesWithServices) : base(serviceName, assembliesWithServices) { }
    }
}
