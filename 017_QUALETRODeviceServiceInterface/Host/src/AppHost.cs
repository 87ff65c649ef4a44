using System.Collections.Generic;
using Funq;
using ServiceStack;
using ServiceStack.Text;
using QUALETRO.Device.ServiceInterface;
using QUALETRO.Types;
using Solnerel.WebServiceHost.Utils;

namespace QUALETRO.Device.WebServiceHost
{
    public class AppHost : AppSelfHostBase
    {
        /// <summary>
        /// Base constructor requires a Name and Assembly where web service implementation is located
        /// </summary>
        public AppHost()
            : base("Sv2SelfHostDevice", typeof(DeviceServices).Assembly) { }

        /// <summary>
        /// Application specific configuration
        /// This method should initialize any IoC resources utilized by your web service classes.
        /// </summary>
        /// <param name="container"></param>
        public override void Configure(Container container)
        {
            // Convert pipeline directly.
            JsConfig<Pipeline>.RawDeserializeFn = Pipeline.CustomDeserialization;

            UserDatabase.InitDatabase(Plugins, container);
            UserDatabase.CreateDefaultAdminIfNeeded(container);

            // Allow Cross Origin Resource Sharing (CORS)
            Plugins.Add(new CorsFeature(
                allowOriginWhitelist: (ICollection<string>)null,
                allowedMethods: "GET, POST, PUT, DELETE, PATCH, OPTIONS, HEAD",
                allowedHeaders: "Content-Type, Allow, Authorization",
                allowCredentials: false));

            // Echo the request's origin back as the allowed origin
            PreRequestFilters.Add((httpReq, httpRes) =>
            {
                foreach (var headerKey in httpReq.Headers.AllKeys)
                {
                    if (headerKey.EqualsIgnoreCase("origin"))
                    {
                        string origin = httpReq.Headers[headerKey];
                        httpRes.AddHeader("Access-Control-Allow-Origin", origin);
                    }
                }
            });
        }
    }
}
