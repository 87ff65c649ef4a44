/*
 * Sets up the web host: ConfigureServices registers a SQLite-backed identity store, cookie login,
 * Blazor Server, English-only localization, and the application's services and view models.
 * Configure then builds the request pipeline and starts the background monitors. The host calls
 * ConfigureServices first, so Configure can take ILanMonitoringService, INetInsightCredsService
 * and IDeviceService from the container that method filled. View models are registered in two
 * ways: a few explicitly with factories, and the rest by reflection, each paired with an interface
 * whose name contains the class name. Credential monitoring starts only when the device's PCB
 * revision parses above 1.0.
 */
using CommandCenter.Areas.Identity;
using CommandCenter.Data;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using System;
using System.Globalization;
using CommandCenter.Resources;
using System.Reflection;
using System.Collections.Generic;
using Microsoft.AspNetCore.Localization.Routing;
using Microsoft.AspNetCore.Mvc.DataAnnotations;
using Microsoft.AspNetCore.Localization;
using System.Linq;
using CommandCenter.Services;

namespace CommandCenter
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {

            // The database path depends on LanMonitoring.IsEmbeded; off the device it is the
            // DatabasePath setting, by default a file relative to the working directory.
            string sqlite = "Data Source=";
            if (LanMonitoring.IsEmbeded)
                sqlite += "/rw/usr/local/QUALETRO/sqlitesv2.db";
            else
                sqlite += Configuration["DatabasePath"] ?? "sqlitesv2.db";

            // The context is scoped, so each request or Blazor circuit scope gets its own instance
            // over the same SQLite file.
            services.AddDbContext<ApplicationDbContext>(options => options.UseSqlite(sqlite), ServiceLifetime.Scoped);

            services.AddDefaultIdentity<IdentityUser>(options => options.SignIn.RequireConfirmedAccount = false)
                .AddEntityFrameworkStores<ApplicationDbContext>();

            // Both Configure<IdentityOptions> callbacks apply in registration order to the same
            // options object. With these values a six-character password such as "aaaaaa" passes,
            // because it needs only one distinct character.
            services.Configure<IdentityOptions>(options =>
            {
                // Relaxed password settings
                options.Password.RequireDigit = false;
                options.Password.RequireLowercase = false;
                options.Password.RequireNonAlphanumeric = false;
                options.Password.RequireUppercase = false;
                options.Password.RequiredLength = 6;
                options.Password.RequiredUniqueChars = 1;
            });

            services.Configure<IdentityOptions>(options =>
            {
                // Don't Requre Email confirmation
                options.SignIn.RequireConfirmedEmail = false;
                options.SignIn.RequireConfirmedPhoneNumber = false;
            });

            // With sliding expiration, a request made more than halfway through the 60 minutes,
            // for example at minute 35, reissues the cookie for another full 60 minutes.
            services.ConfigureApplicationCookie(options =>
            {
                options.AccessDeniedPath = $"/Identity/Account/AccessDenied";
                options.Cookie.Name = "CommandCenter";
                options.Cookie.HttpOnly = true;
                options.ExpireTimeSpan = System.TimeSpan.FromMinutes(60);
                options.LoginPath = $"/edge/Login";
                options.ReturnUrlParameter = CookieAuthenticationDefaults.ReturnUrlParameter;
                options.SlidingExpiration = true;
            });

            services.AddControllers();
            services.AddRazorPages();

            services.AddHttpContextAccessor();
            services.AddServerSideBlazor();

            services.AddSingleton<LocalizationService>();
            services.AddLocalization(options =>
            {
                options.ResourcesPath = "Resources";
            });

            services.AddMvc()
                .AddViewLocalization()
                .AddDataAnnotationsLocalization(options =>
                {
                    // Every model type gets the same localizer, so data annotation messages all
                    // come from the SharedResource resources in the assembly that defines
                    // SharedResource.
                    options.DataAnnotationLocalizerProvider = (type, factory) =>
                    {
                        var assemblyName = new AssemblyName(System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(SharedResource)).Assembly.FullName);
                        return factory.Create("SharedResource", assemblyName.Name);
                    };
                });

            // Only "en" is supported, so a request for any other culture falls back to the default
            // "en".
            List<CultureInfo> supportedCultures = new List<CultureInfo>
            {
                new CultureInfo("en"),
            };

            services.Configure<RequestLocalizationOptions>(
                options =>
                {
                    options.DefaultRequestCulture = new Microsoft.AspNetCore.Localization.RequestCulture("en");
                    // Formatting numbers, dates, etc.
                    options.SupportedCultures = supportedCultures;
                    // UI strings that we have localized.
                    options.SupportedUICultures = supportedCultures;
                    // Putting the route-data provider at index 0 makes a culture value in the
                    // route win over the query string, cookie and Accept-Language providers that
                    // follow it.
                    options.RequestCultureProviders.Insert(0, new RouteDataRequestCultureProvider { Options = options });
                });


            // The revalidating provider periodically rechecks the signed-in identity user for
            // long-lived Blazor circuits.
            services.AddScoped<AuthenticationStateProvider, RevalidatingIdentityAuthenticationStateProvider<IdentityUser>>();
            services.AddSingleton<IProgressHandler, ProgressHandlerService>();
            services.AddSingleton<ILanMonitoringService, LanMonitoringService>();
            services.AddScoped<IDeviceService, DeviceService>();
            services.AddScoped<IPipelineService, PipelineService>();
            services.AddScoped<IInformationObserver, InformationObserver>();
            services.AddScoped<ISettingsObserver, SettingsObserver>();
            services.AddScoped<ILoginService, LoginService>();
            services.AddScoped<IDeviceTimeService, DeviceTimeService>();
            services.AddScoped<IStatisticsObserver, StatisticsObserver>();
            services.AddScoped<ITallyService, TallyService>();
            services.AddScoped<IUserManagementService, UserManagementService>();
            services.AddSingleton<IDockerService, DockerService>();
            services.AddSingleton<INetInsightCredsService, NetInsightCredsService>();
            services.AddHttpClient();

            services.AddScoped<Radzen.TooltipService>();

            // Removes every IHttpMessageHandlerBuilderFilter registered so far, so clients created
            // through the HTTP client factory are built without those filters.
            services.RemoveAll<Microsoft.Extensions.Http.IHttpMessageHandlerBuilderFilter>();
            services.AddScoped<IUpdaterService, UpdaterService>();

            // Transient, so each consumer receives its own dispatcher instance.
            services.AddTransient<Data.IThrottledSettingsDispatcher, Data.ThrottledSettingsDispatcher>();

            services.AddScoped<IConfigurationService<Data.Configuration>, ConfigurationService>();
            services.AddScoped<IViewModelFactory, ViewModelFactory>();
            // ActivatorUtilities builds the view model and resolves its constructor arguments from
            // the provider passed to the factory.
            services.AddTransient<ViewModels.ICaptureViewModel, ViewModels.CaptureViewModel>(s => ActivatorUtilities.CreateInstance<ViewModels.CaptureViewModel>(s));
            services.AddTransient<ViewModels.IOutputViewModel, ViewModels.OutputViewModel>(s => ActivatorUtilities.CreateInstance<ViewModels.OutputViewModel>(s));
            services.AddTransient<ViewModels.IAnalogAudioCaptureViewModel, ViewModels.AnalogAudioCaptureViewModel>(s => ActivatorUtilities.CreateInstance<ViewModels.AnalogAudioCaptureViewModel>(s));
            services.AddTransient<ViewModels.IHeadphoneViewModel, ViewModels.HeadphoneViewModel>(s => ActivatorUtilities.CreateInstance<ViewModels.HeadphoneViewModel>(s));  

            // First() throws if no loaded assembly's full name starts with "CommandCenter".
            var appAssembly = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.FullName.StartsWith("CommandCenter")).First();
            // Selects exported types whose full name contains "ViewModel", leaving out names
            // containing "Factory" or "Base".
            var vmTypes = appAssembly.ExportedTypes.Where(a => a.FullName.Contains("ViewModel") && !a.FullName.Contains("Factory") && !a.FullName.Contains("Base"));
            foreach (var vm in vmTypes)
            {
                // View models that implement IIOPortInfo are not registered by this loop.
                var hasIShadowPort = vm.GetInterfaces().Where(i => i == typeof(IIOPortInfo)).Count() > 0;

                if (hasIShadowPort)
                    continue;

                var interfaces = vm.GetInterfaces();
                // Although we are okay with registering a non-interface implementation as a service,
                // we need to register using a service interface.  This avoids having to register multiple times
                foreach (var i in interfaces)
                {
                    // For example, type ViewModels.CaptureViewModel gives "CaptureViewModel",
                    // which the interface name ICaptureViewModel contains. Only the first matching
                    // interface in GetInterfaces order is registered. A type already registered
                    // above gains a second descriptor, and a single resolution returns the one
                    // added last.
                    var lastPart = vm.FullName.Split('.').Last();

                    if (i.FullName.Contains(lastPart))
                    {
                        services.AddTransient(i, vm);
                        break;
                    }
                }
            }
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, ILanMonitoringService lm, INetInsightCredsService creds, IDeviceService device)
        {
            // Development shows detailed error pages and the EF migrations endpoint. Other
            // environments route exceptions to /Error and send HSTS headers.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
                app.UseMigrationsEndPoint();
            }
            else
            {
                app.UseExceptionHandler("/Error");
                // The default HSTS value is  30 days.You may want to change this for production scenarios, see https://aka.ms/aspnetcore-hsts.
                app.UseHsts();
            }

            app.UseRouting();

            app.UseHttpsRedirection();
            app.UseStaticFiles();

            // These are the RequestLocalizationOptions configured in ConfigureServices, including
            // the route-data provider inserted first.
            var locOptions = app.ApplicationServices.GetService<Microsoft.Extensions.Options.IOptions<RequestLocalizationOptions>>();
            app.UseRequestLocalization(locOptions.Value);

            // Authentication must run before authorization so the user is set when policies are
            // checked.
            app.UseAuthentication();
            app.UseAuthorization();

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
                endpoints.MapBlazorHub();
                // Any request no other endpoint matches is served the _Host page, leaving the
                // route to the Blazor router.
                endpoints.MapFallbackToPage("/_Host");
            });

            // Starts the singleton LAN monitor once the pipeline is built. Other consumers resolve
            // this same instance.
            lm.Start();

            // If PCBRevision does not parse, hwVers stays 0 and the monitor is not started. "1.1"
            // starts it, while "1.0" does not, because the test is strictly greater.
            float hwVers = 0;
            float.TryParse(device.LastContext.Info.PCBRevision, out hwVers);

            if (hwVers > 1.0)
                creds.StartMonitor();
        }
    }
}
