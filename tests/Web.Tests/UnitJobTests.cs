using System.Net;
using System.Reflection;
using System.Text.Json;
using CommandCenter.Data;
using BandwidthChart = CommandCenter.Pages.BandwidthChart;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using QUALETRO.Types;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The jobs of the web UI's pages, through its services and view models as a signed-in circuit
    /// has them, applied as the layout's Apply does, and checked on the unit.
    /// </summary>
    [Collection(nameof(WebUnit))]
    public class UnitJobTests
    {
        private readonly WebUnit unit;

        public UnitJobTests(WebUnit unit)
        {
            this.unit = unit;
        }

        private JsonElement UnitContext()
        {
            using var session = unit.NewSession();
            return JsonDocument.Parse(session.GetStringAsync("/api/context").Result).RootElement.GetProperty("Context");
        }

        [Fact]
        public void EncodeAStreamerAddedToTheEncoderIsOnTheUnitAfterApply()
        {
            Guid streamer;
            using (var circuit = unit.SignIn())
            {
                // Capture -> processor -> encoder (the processor's own), then an RTP streamer on it.
                var pipeline = circuit.ServiceProvider.GetRequiredService<IPipelineService>();
                // The processor's encoder comes with an RTSP streamer that has no path yet.
                pipeline.AddProcessor();
                pipeline.AddStreamer(pipeline.GetModules(typeof(Encoder)).Cast<Encoder>().Single(), StreamingProtocol.RTP);
                streamer = pipeline.Pipeline.Modules.Last().ModuleID;
                pipeline.AddStreamer(pipeline.GetModules(typeof(Encoder)).Cast<Encoder>().Single(), StreamingProtocol.HLS);
                var hlsStreamer = pipeline.GetModules(typeof(Streamer<HLSSettings>)).Cast<Streamer<HLSSettings>>().Single();
                // Served on any interface from the loopback address (the test's unit has no address on its first LAN).
                (hlsStreamer.Settings.NetworkInterface, hlsStreamer.Settings.StreamSourceAddress) = (NetworkInterfaceId.NetworkInterfaceAny, "127.0.0.1");
                var result = WebUnit.Apply(circuit.ServiceProvider);
                Assert.True(result.IsSuccess, result.ToString());

                // An HLS streamer edited after the apply is dirty until its edit is undone.
                var hls = (StreamerHLSViewModel)circuit.ServiceProvider.GetRequiredService<IStreamerHLSViewModel>();
                hls.StreamerModule = hlsStreamer;
                string master = hls.HLSMasterName;
                hls.HLSMasterName = master + "2";
                Assert.True(hls.AreLocalSettingsDirty);
                hls.HLSMasterName = master;
                Assert.False(hls.AreLocalSettingsDirty);
                pipeline.RemoveModule(pipeline.GetModules(typeof(Streamer<HLSSettings>)).Single());
                Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);
            }

            // Another circuit opens the editor on the unit's pipeline with the streamer in it.
            using var other = unit.SignIn();
            var modules = other.ServiceProvider.GetRequiredService<ISettingsObserver>().Settings.Pipeline.Modules;
            Assert.Contains(modules, module => module is Streamer<RTPSettings> && module.ModuleID == streamer);
        }

        [Fact]
        public void EncodeTheEncoderOfA1080p60ProcessorHasAKnownH264LevelAndASizeNoLevelHoldsHasNone()
        {
            using var circuit = unit.SignIn();
            var pipeline = circuit.ServiceProvider.GetRequiredService<IPipelineService>();
            if (!pipeline.GetModules(typeof(Encoder)).Any())
                pipeline.AddProcessor();
            // The Encode page's view model, given the encoder as the page hands it on.
            var encoder = circuit.ServiceProvider.GetRequiredService<IEncoderViewModel>();
            Assert.True(WebUnit.Eventually(() =>
            {
                encoder.EncoderModule = pipeline.GetModules(typeof(Encoder)).Cast<Encoder>().First();
                return encoder.IsCurrentH264LevelKnown;
            }), "the encoder's input is not known");
            Assert.Equal((1920, 1080, 60.0), (encoder.EffectiveWidth, encoder.EffectiveHeight, encoder.EffectiveFrameRate));
            Assert.NotEqual(LevelH264.Level_Invalid, encoder.CurrentH264Level);
            Assert.False(encoder.InvalidProperties.HasFlag(InvalidPropertyForEncoder.H264Level));

            encoder.UseFrameSize = true;
            encoder.FrameSize = new QUALETRO.Types.Size { Width = 32768, Height = 32768 };
            Assert.Equal(LevelH264.Level_Invalid, encoder.CurrentH264Level);
            Assert.True(encoder.InvalidProperties.HasFlag(InvalidPropertyForEncoder.H264Level));
        }

        [Fact]
        public void EncodeTheEncodingThePlusButtonAddsHasNoInvalidProperty()
        {
            using var circuit = unit.SignIn();
            var pipeline = circuit.ServiceProvider.GetRequiredService<IPipelineService>();
            pipeline.AddProcessor();
            var encoder = circuit.ServiceProvider.GetRequiredService<IEncoderViewModel>();
            Assert.True(WebUnit.Eventually(() =>
            {
                encoder.EncoderModule = pipeline.GetModules(typeof(Encoder)).Cast<Encoder>().Last();
                return encoder.IsCurrentH264LevelKnown;
            }), "the encoder's input is not known");
            Assert.Equal(InvalidPropertyForEncoder.None, encoder.InvalidProperties);
        }

        [Fact]
        public void EncodeAnEncodingNotYetGivenItsEncoderTakesTheEncoderInformationAndPCMNotices()
        {
            using var circuit = unit.SignIn();
            var pipeline = circuit.ServiceProvider.GetRequiredService<IPipelineService>();
            pipeline.AddProcessor();
            // The Encode page's view model before the page hands it an encoder (it keeps none while the encoder has no input).
            var encoder = circuit.ServiceProvider.GetRequiredService<IEncoderViewModel>();
            var observer = circuit.ServiceProvider.GetRequiredService<IInformationObserver>();
            var encoderInformationChanged = (Action<Dictionary<Guid, EncoderInformation>>)observer.GetType()
                .GetField(nameof(IInformationObserver.EncoderInformationChanged), BindingFlags.NonPublic | BindingFlags.Instance).GetValue(observer);
            encoderInformationChanged(new Dictionary<Guid, EncoderInformation>());
            pipeline.NotifyModulePCMState(pipeline.GetModules(typeof(AVProcessor)).Last().ModuleID, true);
            Assert.Null(encoder.EncoderModule);
        }

        [Fact]
        public void UsersAUserAddedInTheTableExistsOnTheUnitAndSignsInUntilDeleted()
        {
            using (var circuit = unit.SignIn())
            {
                var users = circuit.ServiceProvider.GetRequiredService<IUserManagementService>();
                users.InitAsync().Wait();
                users.AddNewUser(new UserEdition { User = new User { Name = "viewer", Permissions = { UserPermissions.CanApply } }, Password = "viewer123" });
                Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);
                Assert.Contains(circuit.ServiceProvider.GetRequiredService<IDeviceService>().GetUsersAsync(default).Result, user => user.Name == "viewer");
            }

            using (var session = unit.NewSession())
            {
                Assert.Equal(HttpStatusCode.Redirect, WebUnit.PostLogin(session, "viewer", "viewer123").StatusCode);
            }

            using (var circuit = unit.SignIn())
            {
                var users = circuit.ServiceProvider.GetRequiredService<IUserManagementService>();
                users.InitAsync().Wait();
                users.DeleteUser(users.Users.Single(user => user.Name == "viewer"));
                Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);
                Assert.DoesNotContain(circuit.ServiceProvider.GetRequiredService<IDeviceService>().GetUsersAsync(default).Result, user => user.Name == "viewer");
            }
        }

        [Fact]
        public void LogsAPackageIsMadeOnTheUnitDownloadedFromItsAddressAndDeleted()
        {
            using var circuit = unit.SignIn();
            var device = circuit.ServiceProvider.GetRequiredService<IDeviceService>();
            var packages = device.GenerateLogPackage(LogFileType.Log | LogFileType.Audit, default).Result.PackagesDetails;
            Assert.All(packages, package => Assert.True(package.Result.IsSuccess, package.Result.ToString()));
            var package = packages[0];

            using var session = unit.NewSession();
            var download = session.GetAsync(package.FilePath).Result;
            Assert.Equal(HttpStatusCode.OK, download.StatusCode);
            byte[] archive = download.Content.ReadAsByteArrayAsync().Result;
            Assert.Equal(package.Size, archive.Length);
            using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(archive)))
                Assert.Contains(zip.Entries, entry => entry.FullName == "log/QUALETRODevice.log");
            // The hosts' audit lines, kept in their logs: the first administrator's creation (017) and this request (004).
            using (var zip = new System.IO.Compression.ZipArchive(session.GetStreamAsync(packages[1].FilePath).Result))
            {
                string audits = new StreamReader(zip.GetEntry("audits.log").Open()).ReadToEnd();
                Assert.Contains($"[Audit] Creation of user '{WebUnit.AdminName}' requested by 'defaultAdmin' at 127.0.0.1.", audits);
                Assert.Contains($"[Audit] Logs Package Creation requested by {WebUnit.AdminName} from 127.0.0.1.", audits);
            }

            device.DeleteLogFilesAsync(LogFileType.Log, default, TimeSpan.Zero).Wait();
            Assert.Equal(HttpStatusCode.NotFound, session.GetAsync(package.FilePath).Result.StatusCode);
        }

        [Fact]
        public void ConfigASavedConfigurationIsListedAgainAndItsExportImportsTheSameSettings()
        {
            string friendlyName;
            using (var circuit = unit.SignIn())
            {
                var configurations = circuit.ServiceProvider.GetRequiredService<IConfigurationService<Configuration>>();
                var device = circuit.ServiceProvider.GetRequiredService<IDeviceService>();
                var settings = circuit.ServiceProvider.GetRequiredService<ISettingsObserver>().Settings;
                friendlyName = settings.FriendlyName;
                configurations.CurrentConfiguration = new Configuration(settings, (UnitSubSystemID)device.SubSystemID);
                configurations.FillConfigurationTypes();
                configurations.Load().Wait();
                Assert.True(configurations.Save("studio", "for the tests").Result.IsSuccess);
            }

            using var other = unit.SignIn();
            var loaded = other.ServiceProvider.GetRequiredService<IConfigurationService<Configuration>>();
            loaded.FillConfigurationTypes();
            loaded.Load().Wait();
            var saved = loaded.UserDefined.Single(configuration => configuration.Name == "studio");
            Assert.Equal(friendlyName, saved.SavedSettings.FriendlyName);

            var imported = loaded.Import(loaded.Export(saved));
            Assert.Equal("for the tests", imported.Description);
            Assert.Equal(saved.SavedSettings.Pipeline.Modules.Count, imported.SavedSettings.Pipeline.Modules.Count);
        }

        [Fact]
        public void ConfigASavedFileWithoutNetworkSettingsIsLeftOutWhenTheListIsLoaded()
        {
            string file;
            using (var circuit = unit.SignIn())
            {
                var configurations = circuit.ServiceProvider.GetRequiredService<IConfigurationService<Configuration>>();
                configurations.FillConfigurationTypes();
                // Settings as constructed: a pipeline, but no Ethernet interface.
                configurations.CurrentConfiguration = new Configuration(new Settings(), (UnitSubSystemID)circuit.ServiceProvider.GetRequiredService<IDeviceService>().SubSystemID);
                Assert.True(configurations.Save("no network").Result.IsSuccess);
                file = configurations.UserDefined.Single(configuration => configuration.Name == "no network").FileName;
            }

            try
            {
                using var other = unit.SignIn();
                var loaded = other.ServiceProvider.GetRequiredService<IConfigurationService<Configuration>>();
                var load = Task.Run(() => loaded.Load());
                Assert.True(load.Wait(TimeSpan.FromSeconds(30)), "the list was not loaded");
                Assert.DoesNotContain(loaded.UserDefined, configuration => configuration.Name == "no network");
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ConfigASavedConfigurationSelectedWithoutItsNetworkKeepsItsOwnNetworkForTheNextSelect()
        {
            using var circuit = unit.SignIn();
            var settingsObserver = circuit.ServiceProvider.GetRequiredService<ISettingsObserver>();
            var configurations = circuit.ServiceProvider.GetRequiredService<IConfigurationService<Configuration>>();

            // The Config page as the browser has it: it loads the saved configurations.
            var navigation = (IHostEnvironmentNavigationManager)circuit.ServiceProvider.GetRequiredService<NavigationManager>();
            navigation.Initialize(unit.Address.ToString(), new Uri(unit.Address, "edge/config").ToString());
            CommandCenter.Pages.ConfigurationManager page = null;
            using var renderer = new HtmlRenderer(circuit.ServiceProvider, NullLoggerFactory.Instance);
            RenderFragment configPage = builder =>
            {
                builder.OpenComponent<CommandCenter.Pages.ConfigurationManager>(0);
                builder.AddComponentReferenceCapture(1, component => page = (CommandCenter.Pages.ConfigurationManager)component);
                builder.CloseComponent();
            };
            renderer.Dispatcher.InvokeAsync(() => renderer.RenderComponentAsync<CascadingValue<int>>(ParameterView.FromDictionary(
                new Dictionary<string, object> { ["Value"] = 0, ["ChildContent"] = configPage }))).Wait();
            Assert.True(configurations.Save("lan2 as saved").Result.IsSuccess);
            try
            {
                int savedMtu = settingsObserver.Settings.EthernetInterface2.Mtu;
                // The Network page changes the second interface's MTU.
                circuit.ServiceProvider.GetRequiredService<INetworkSettingsViewModel>().EthInterface2MTU = savedMtu - 100;

                // The select dialog: the configuration, its Network box unchecked, Select; then again with the box checked.
                typeof(CommandCenter.Pages.ConfigurationManager).GetField("selectedConfig", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, "lan2 as saved");
                var networkChecked = typeof(CommandCenter.Pages.ConfigurationManager).GetField("isNetworkChecked", BindingFlags.NonPublic | BindingFlags.Instance);
                networkChecked.SetValue(page, false);
                renderer.Dispatcher.InvokeAsync(() => page.SelectConfiguration()).Wait();
                Assert.Equal(savedMtu - 100, settingsObserver.Settings.EthernetInterface2.Mtu);
                networkChecked.SetValue(page, true);
                renderer.Dispatcher.InvokeAsync(() => page.SelectConfiguration()).Wait();
                Assert.Equal(savedMtu, settingsObserver.Settings.EthernetInterface2.Mtu);
            }
            finally
            {
                configurations.Delete("lan2 as saved").Wait();
            }
        }

        [Fact]
        public void TimeASpecificTimeIsSetOnTheUnitWithTheApply()
        {
            using var circuit = unit.SignIn();
            var time = circuit.ServiceProvider.GetRequiredService<IDeviceTimeService>();
            time.DateTimeOperation = DateTimeSource.Specific;
            time.TimeToSet = new System.DateTime(2031, 5, 6, 12, 0, 0);
            Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);

            // The clock stand-in keeps the time it was asked to set.
            string timeSet = Path.Combine(unit.Root, "var/lib/timedatectl/time");
            Assert.True(WebUnit.Eventually(() => File.Exists(timeSet) && File.ReadAllText(timeSet).StartsWith("2031-05-0")), "no time was set");
        }

        [Fact]
        public void TimeAZonePickedThenDroppedWithCurrentLeavesTheUnitsZoneToApply()
        {
            using var circuit = unit.SignIn();
            var settingsObserver = circuit.ServiceProvider.GetRequiredService<ISettingsObserver>();
            DeviceTimeZone zone = settingsObserver.Settings.TimeSettings.TimeZone;
            DeviceTimeZone picked = zone == DeviceTimeZone.Europe_Paris ? DeviceTimeZone.Asia_Tokyo : DeviceTimeZone.Europe_Paris;

            // The Time page as the browser has it; its choices are what its radio buttons and zone list set.
            var navigation = (IHostEnvironmentNavigationManager)circuit.ServiceProvider.GetRequiredService<NavigationManager>();
            navigation.Initialize(unit.Address.ToString(), new Uri(unit.Address, "edge/time").ToString());
            CommandCenter.Pages.DateTime page = null;
            using var renderer = new HtmlRenderer(circuit.ServiceProvider, NullLoggerFactory.Instance);
            RenderFragment timePage = builder =>
            {
                builder.OpenComponent<CommandCenter.Pages.DateTime>(0);
                builder.AddComponentReferenceCapture(1, component => page = (CommandCenter.Pages.DateTime)component);
                builder.CloseComponent();
            };
            renderer.Dispatcher.InvokeAsync(() => renderer.RenderComponentAsync<CascadingValue<int>>(ParameterView.FromDictionary(
                new Dictionary<string, object> { ["Value"] = 0, ["ChildContent"] = timePage }))).Wait();
            var timeMode = typeof(CommandCenter.Pages.DateTime).GetProperty("SelectedTimeMode", BindingFlags.NonPublic | BindingFlags.Instance);
            var timeZone = typeof(CommandCenter.Pages.DateTime).GetProperty("SelectedTimezone", BindingFlags.NonPublic | BindingFlags.Instance);

            // Sync, a new zone, then Current to drop the edits; and once more.
            for (int pass = 0; pass < 2; pass++)
            {
                renderer.Dispatcher.InvokeAsync(() =>
                {
                    timeMode.SetValue(page, DateTimeSource.NTP);
                    timeZone.SetValue(page, picked);
                    timeMode.SetValue(page, DateTimeSource.Current);
                }).Wait();
                Assert.Equal(zone, settingsObserver.Settings.TimeSettings.TimeZone);
            }
        }

        [Fact]
        public void SrtStatsTheBandwidthChartOfAStartedSrtStreamerPlotsItsLoggedStatistics()
        {
            using var circuit = unit.SignIn();
            var pipeline = circuit.ServiceProvider.GetRequiredService<IPipelineService>();
            if (!pipeline.GetModules(typeof(Encoder)).Any())
                pipeline.AddProcessor();
            pipeline.AddStreamer(pipeline.GetModules(typeof(Encoder)).Cast<Encoder>().First(), StreamingProtocol.SRT);
            Guid streamer = pipeline.Pipeline.Modules.Last().ModuleID;
            Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);

            // The page makes a tab of the streamer's live link, whose handle keys the chart.
            var statistics = circuit.ServiceProvider.GetRequiredService<IStatisticsObserver>();
            ModuleStatistics link = null;
            Assert.True(WebUnit.Eventually(() => (link = statistics.GeStatistics().Result.ModuleStatistics?
                .FirstOrDefault(m => m.ModuleID == streamer && m.SrtStatistics?.CurrentTimeStampMs > 0)) != null), "no SRT link");

            // The tab's bandwidth chart, rendered as the tab does on the page's address; its points come from the
            // unit's SRT statistics log.
            var navigation = (IHostEnvironmentNavigationManager)circuit.ServiceProvider.GetRequiredService<NavigationManager>();
            navigation.Initialize(unit.Address.ToString(), new Uri(unit.Address, "edge/SrtStats").ToString());
            BandwidthChart chart = null;
            using var renderer = new HtmlRenderer(circuit.ServiceProvider, NullLoggerFactory.Instance);
            RenderFragment tab = builder =>
            {
                builder.OpenComponent<BandwidthChart>(0);
                builder.AddAttribute(1, "History", new List<SrtStatistics> { link.SrtStatistics });
                builder.AddAttribute(2, "IsSender", true);
                builder.AddAttribute(3, "Interval", 5);
                builder.AddAttribute(4, "ModuleId", (int)link.SrtStatistics.Handle);
                builder.AddAttribute(5, "IsBond", false);
                builder.AddComponentReferenceCapture(6, component => chart = (BandwidthChart)component);
                builder.CloseComponent();
            };
            renderer.Dispatcher.InvokeAsync(() => renderer.RenderComponentAsync<CascadingValue<int>>(ParameterView.FromDictionary(
                new Dictionary<string, object> { ["Value"] = 0, ["ChildContent"] = tab }))).Wait();
            Assert.True(WebUnit.Eventually(() => chart.chartData.Count > 0, 30), "the chart has no points");
            Assert.True(chart.chartData.Last().y1Coordinate > 0);
        }

        [Fact]
        public void SrtStatsTheBandwidthChartGoesOnPlottingAfterTheStatisticsLogIsEmptied()
        {
            using var circuit = unit.SignIn();
            // A line of the unit's SRT statistics log (time, module type, link handle, then the counters) for link 4242.
            string line = string.Join(",", new[] { "2031-01-01T00:00:00Z", "NetServer", "4242" }.Concat(Enumerable.Repeat("8", 45))) + "\n";
            Directory.CreateDirectory(Path.GetDirectoryName(SrtStatsHelper.SrtStatsFilePath));
            File.AppendAllText(SrtStatsHelper.SrtStatsFilePath, line);
            var navigation = (IHostEnvironmentNavigationManager)circuit.ServiceProvider.GetRequiredService<NavigationManager>();
            navigation.Initialize(unit.Address.ToString(), new Uri(unit.Address, "edge/SrtStats").ToString());
            BandwidthChart chart = null;
            using var renderer = new HtmlRenderer(circuit.ServiceProvider, NullLoggerFactory.Instance);
            RenderFragment tab = builder =>
            {
                builder.OpenComponent<BandwidthChart>(0);
                builder.AddAttribute(1, "Interval", 5);
                builder.AddAttribute(2, "ModuleId", 4242);
                builder.AddComponentReferenceCapture(3, component => chart = (BandwidthChart)component);
                builder.CloseComponent();
            };
            renderer.Dispatcher.InvokeAsync(() => renderer.RenderComponentAsync<CascadingValue<int>>(ParameterView.FromDictionary(
                new Dictionary<string, object> { ["Value"] = 0, ["ChildContent"] = tab }))).Wait();
            Assert.Single(chart.chartData);

            // The log is emptied while the chart watches it, then the link's next line comes.
            File.WriteAllText(SrtStatsHelper.SrtStatsFilePath, string.Empty);
            Thread.Sleep(1000);
            File.AppendAllText(SrtStatsHelper.SrtStatsFilePath, line);
            Assert.True(WebUnit.Eventually(() => chart.chartData.Count > 1, 10), "the chart stopped plotting");
        }

        [Fact]
        public void RecordANetworkShareAddedOnTheUnitStaysThroughAnotherTabsApply()
        {
            const string share = "//127.0.0.1/records";
            using (var circuit = unit.SignIn())
            {
                // The recorder settings' share form: a share that takes guests, then Add.
                var shares = circuit.ServiceProvider.GetRequiredService<INetworkShareViewModel>();
                shares.NewShare.Id = share;
                shares.AddNewNetworkShare();
                Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);
            }
            Func<bool> unitHasTheShare = () => UnitContext().GetProperty("Info").GetProperty("StoragesInformation").EnumerateArray()
                .Any(storage => storage.GetProperty("Id").GetString() == share);
            Assert.True(WebUnit.Eventually(unitHasTheShare), "the unit has no share");

            // Another tab has the share from the unit's storage report, and applies.
            using (var circuit = unit.SignIn())
            {
                var pipeline = circuit.ServiceProvider.GetRequiredService<IPipelineService>();
                Assert.True(WebUnit.Eventually(() => pipeline.RecorderDestinations.Any(destination => destination.Id == share)), "the tab has no share");
                Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);
            }
            Assert.True(unitHasTheShare(), "the unit lost the share");
        }

        [Fact]
        public void SyncGroupBecomingTheGroupsMasterIsKeptByTheUnit()
        {
            using var circuit = unit.SignIn();
            circuit.ServiceProvider.GetRequiredService<ITimeSyncViewModel>().IsMaster = true;

            Assert.True(WebUnit.Eventually(() => UnitContext().GetProperty("DynamicSettings").GetProperty("SyncGroupSettings").GetProperty("IsMaster").GetBoolean()), "the unit is no master");
        }
    }
}
