using System;
using System.Reflection;
using Funq;
using ServiceStack;
using ServiceStack.Logging;
using QUALETRO.Device.Updater.ServiceInterface;
using log4net;
using System.Collections.Generic;
using ServiceStack.Web;
using System.Net;
using Solnerel.WebServiceHost.Utils;

namespace QUALETRO.Device.Updater.WebServiceHost
{
    /// <summary>
    /// Self-hosted ServiceStack host that locates its services in the assembly of UpdaterService.
    /// </summary>
    public class AppHost : AppSelfHostBase
    {
        /// <summary>
        /// Default constructor.
        /// Base constructor requires a name and assembly to locate web service classes. 
        /// </summary>
        public AppHost()
            : base("Sv2SelfHostUpdater", typeof(UpdaterService).Assembly) { }

        /// <summary>
        /// Application specific configuration
        /// This method should initialize any IoC resources utilized by your web service classes.
        /// </summary>
        public override void Configure(Container container)
        {            
            Config.AllowSessionCookies = true;
            Config.UseSaltedHash = true;
            // The user database is set up before the default admin is created, because creating
            // the admin goes through what InitDatabase registers.
            UserDatabase.InitDatabase(this.Plugins, container);
            UserDatabase.CreateDefaultAdminIfNeeded(container);
            Plugins.Add(new CorsFeature((ICollection<string>)null, "GET, POST, PUT, DELETE, PATCH, OPTIONS, HEAD", "Content-Type, Allow, Authorization", false));
            //Handle Cors
            Action<IRequest, IResponse> httpResultsFilter = (httpReq, httpRes) =>
            {
                // Header names are matched without regard to case, so an "Origin" header in any
                // casing is copied into Access-Control-Allow-Origin.
                foreach (string headerName in httpReq.Headers.AllKeys)
                {
                    if (headerName.EqualsIgnoreCase("origin"))
                    {
                        var origin = httpReq.Headers[headerName];
                        httpRes.AddHeader("Access-Control-Allow-Origin", origin);
                    }
                }
            };

            //Register this with ServiceStack
            this.PreRequestFilters.Add(httpResultsFilter);
        }
    }
}
