using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using TallaBex;

namespace CommandCenter
{
    public class Program
    {
        public static void Main(string[] args)
        {
            BuildHost(args).Run();
        }

        /// <summary>
        /// The web UI's host, working on the unit of its DeviceApiAddress setting.
        /// </summary>
        public static IHost BuildHost(string[] args)
        {
            var host = CreateHostBuilder(args).Build();

            // The unit the web UI works on (its device API); read before the first unit access.
            var deviceApiAddress = host.Services.GetRequiredService<IConfiguration>()["DeviceApiAddress"];
            if (!string.IsNullOrEmpty(deviceApiAddress))
            {
                UnitAccess.MonitoredAddresses = deviceApiAddress;
            }

            return host;
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    // Radzen's scripts and styles (_content/) are served from the build output too.
                    webBuilder.UseStaticWebAssets();
                    webBuilder.UseStartup<Startup>();
                });
    }
}
