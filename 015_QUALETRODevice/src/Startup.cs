/*
 * Configures the ASP.NET Core host. It registers MVC services, shows the developer exception page
 * only in the Development environment, registers the ServiceStack licence and then mounts the
 * SSAppHost. The host's app settings are read from the configuration inherited from
 * ModularStartup.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using ServiceStack;

using QUALETRO.WebServiceHost.Utils;

namespace QUALETRO.Device
{
    public class Startup : ModularStartup
    {
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddMvc();
            services.AddMvcCore();
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            Licensing.RegisterLicense("YOUR_SERVICESTACK_LICENSE_KEY");

            app.UseServiceStack(new SSAppHost()
            {
                AppSettings = new NetCoreAppSettings(base.Configuration)
            });
        }
    }
}
