using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ServiceStack;
using Funq;
using ServiceStack.Api.OpenApi;
using QUALETRO.Device.Command.ServiceInterface;
using Solnerel.WebServiceHost.Utils;
using ServiceStack.Logging;
using ServiceStack.Text;

namespace QUALETRO.Device.Command.WebServiceHost
{
    public class AppHost : AppSelfHostBase
    {
        /// <summary>
        /// Base constructor requires a Name and Assembly where web service implementation is located
        /// </summary>
        public AppHost()
            : base("Sv2SelfHostCommand", typeof(CommandService).Assembly) { }

        /// <summary>
        /// Application specific configuration
        /// This method should initialize any IoC resources utilized by your web service classes.
        /// </summary>
        /// <param name="container"></param>
        public override void Configure(Container container)
        {

            Plugins.Add(new OpenApiFeature());

            // Setting VisibilityTo to None keeps AssignRoles out of the metadata and OpenAPI
            // listings. It does not remove its route.
            typeof(AssignRoles).AddAttributes(new RestrictAttribute
            {
                VisibilityTo = RequestAttributes.None
            });

            // Hidden from metadata for the same reason as AssignRoles.
            typeof(UnAssignRoles).AddAttributes(new RestrictAttribute
            {
                VisibilityTo = RequestAttributes.None
            });

            // The user database must be set up before the default admin check, which reads from
            // it.
            UserDatabase.InitDatabase(Plugins, container);
            UserDatabase.CreateDefaultAdminIfNeeded();

            // Allow Cross Origin Resource Sharing (CORS)
            Plugins.Add(new CorsFeature(
                allowOriginWhitelist: (ICollection<string>)null,
                allowedMethods: "GET, POST, PUT, DELETE, PATCH, OPTIONS",
                allowedHeaders: "Content-Type, Allow, Authorization",
                allowCredentials: false));

            // Echo the request's origin back as the allowed origin
            PreRequestFilters.Add((httpReq, httpRes) =>
            {
                // Header names are compared case-insensitively, so every key is scanned rather
                // than looked up by one fixed spelling.
                foreach (var headerKey in httpReq.Headers.AllKeys)
                {
                    if (headerKey.EqualsIgnoreCase("origin"))
                    {
                        string origin = httpReq.Headers[headerKey];
                        // Any incoming origin is echoed back as allowed. Credentials stay
                        // disallowed through the CorsFeature setting above.
                        httpRes.AddHeader("Access-Control-Allow-Origin", origin);
                    }
                }
            });
        }

    }
}
