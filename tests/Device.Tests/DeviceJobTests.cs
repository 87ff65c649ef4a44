using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;
using QUALETRO.Device.Remoting.Types;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using Xunit;
using Encoder = QUALETRO.Types.Encoder;

namespace Device.Tests
{
    /// <summary>One daemon for the jobs below, with a removable drive mounted under its media folder.</summary>
    public sealed class DaemonFixture : IDisposable
    {
        public const long DriveSize = 8 * 1024 * 1024;

        public DaemonFixture()
        {
            Daemon = new Daemon(d =>
            {
                // 005's program, where the appliance installs it.
                string install = Path.Combine(d.Root, "usr/local/QUALETRO");
                Directory.CreateDirectory(install);
                foreach (string file in new[] { "GetDriveInfo.exe", "libGetDriveInfo.so" })
                    File.Copy(Path.Combine(Daemon.OutputOf("005_GetDriveInfo"), file), Path.Combine(install, file));
                // The drive is in the unit's USB port 1: its partition as the kernel shows it, mounted where the system mounts drives.
                string partition = Path.Combine(d.Root, "sys/devices/platform/usb1/1-1/1-1:1.0/block/sdu/sdu1");
                Directory.CreateDirectory(partition);
                Directory.CreateDirectory(Path.Combine(d.Root, "sys/class/block"));
                Syscall.symlink(partition, Path.Combine(d.Root, "sys/class/block/sdu1"));
                DrivePath = Path.Combine(d.Root, "media/storage/USBKEY");
                Directory.CreateDirectory(DrivePath);
                DriveMounted = Run("mount", $"-t tmpfs -o size={DriveSize} /dev/sdu1 {DrivePath}") == 0;
            });
            try
            {
                Device = Daemon.Connect();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public Daemon Daemon { get; }
        public IRemoteDeviceServer Device { get; }
        public string DrivePath { get; private set; }
        public bool DriveMounted { get; private set; }

        public static int Run(string program, string arguments)
        {
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, arguments)
                { UseShellExecute = false, RedirectStandardError = true }))
            {
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public void Dispose()
        {
            Daemon.Stop();
            if (DriveMounted)
                Run("umount", DrivePath);
            Daemon.Dispose();
        }
    }

    [CollectionDefinition("Daemon")]
    public class DaemonCollection : ICollectionFixture<DaemonFixture>
    {
    }

    [Collection("Daemon")]
    public class DeviceJobTests
    {
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        readonly DaemonFixture fixture;
        readonly IRemoteDeviceServer device;

        public DeviceJobTests(DaemonFixture fixture)
        {
            this.fixture = fixture;
            device = fixture.Device;
        }

        /// <summary>capture -> processor sources -> AV processor -> encoder -> streamer, on an input of the board.</summary>
        static Pipeline EncoderPipeline(int portIndex, string streamerName, out Streamer<RTSPSettings> streamer)
        {
            var pipeline = new Pipeline();
            var videoCapture = new VideoCapture { PortIndex = portIndex };
            videoCapture.Settings.UserAction = UserAction.Start;
            var audioCapture = new AudioCapture { PortIndex = portIndex };
            audioCapture.Settings.UserAction = UserAction.Start;
            var videoSource = new VideoProcessorSource();
            var audioSource = new AudioProcessorSource();
            var processor = new AVProcessor();
            var encoder = new Encoder();
            streamer = new Streamer<RTSPSettings>();
            streamer.Settings.FriendlyName = streamerName;
            streamer.Settings.PathSuffix = streamerName;
            streamer.Settings.UserAction = UserAction.Start;
            pipeline.Modules.AddRange(new IModule[] { videoCapture, audioCapture, videoSource, audioSource, processor, encoder, streamer });
            pipeline.Connect(videoCapture, videoSource);
            pipeline.Connect(videoSource, processor);
            pipeline.Connect(audioCapture, audioSource);
            pipeline.Connect(audioSource, processor);
            pipeline.Connect(processor, encoder);
            pipeline.Connect(encoder, streamer);
            return pipeline;
        }

        AggregateResult Apply(Settings settings, SettingsExtraData extraData = null)
        {
            var result = device.SetSettings(settings, extraData ?? new SettingsExtraData(), "tester", "127.0.0.1");
            Assert.True(result.Item1.IsSuccess, result.Item1 + "\n" + fixture.Daemon.Output);
            return result.Item1;
        }

        /// <summary>Job 2: a client of the remote API reads and changes the settings and gets the information changes.</summary>
        [Fact]
        public void RemoteApiReadsAndChangesSettingsAndSignalsInformationChanges()
        {
            Information information = device.GetInformation();
            Assert.Equal("STANDIN0001", information.SerialNumber);
            Assert.Equal(2, information.InputsInformation.Count(i => i is SdiInputInformation));

            Settings settings = device.GetSettings();
            settings.FriendlyName = "Remote API test";
            Apply(settings);
            Assert.Equal("Remote API test", device.GetSettings().FriendlyName);

            var infoChanges = new EventSink<InfoChangedEventArgs>(device.InfoChanged);
            try
            {
                int analogInput = device.GetDynamicSettings().InputsSettings.Single().PortIndex;
                var gain = device.SetInputGain(analogInput, 70);
                Assert.True(gain.Item1.IsSuccess, gain.Item1.ToString());
                Assert.Equal(70, gain.Item2);
                Assert.NotNull(infoChanges.WaitFor(e => e.Info != null, Wait));
            }
            finally
            {
                infoChanges.Unregister();
            }
        }

        /// <summary>Job 3: a pipeline with an encoder and a streamer runs on the board, and its statistics come back.</summary>
        [Fact]
        public void EncoderPipelineRunsOnTheBoardAndReportsStatistics()
        {
            var statistics = new EventSink<StatisticsCreatedEventArgs>(device.StatisticsCreated);
            try
            {
                device.StartDeviceThread();
                Settings settings = device.GetSettings();
                settings.Pipeline = EncoderPipeline(0, "pipelinetest", out var streamer);
                Apply(settings);

                string capture = fixture.Daemon.State.Single(l => l.StartsWith("module ") && l.Contains(" Src_Capture port=0 started=1")).Split(' ')[1];
                string[] netServers = fixture.Daemon.State.Where(l => l.StartsWith("module ") && l.Contains(" Dst_NetServer ")).Select(l => l.Split(' ')[1]).ToArray();
                Assert.Contains(fixture.Daemon.State, l => l.StartsWith($"link {capture} ") && netServers.Contains(l.Split(' ')[2]) && l.EndsWith(" video"));

                var running = statistics.WaitFor(e => e.Statistics.ModuleStatistics.Any(m => m.ModuleID == streamer.ModuleID && m.BuffersProcessedCount > 0), Wait);
                Assert.True(running != null, "No statistics of the streamer:\n" + fixture.Daemon.Output);
            }
            finally
            {
                statistics.Unregister();
            }
        }

        /// <summary>Job 3: a decoder pipeline on the board's SDI output: the net client receives the stream, started, and feeds the output's display and audio playback.</summary>
        [Fact]
        public void DecoderPipelineReceivesTheStreamOnTheOutput()
        {
            var pipeline = new Pipeline();
            var receiver = new NetReceiver<NetReceiverSettingsRTSP>();
            receiver.Settings.Uri = new Uri("rtsp://127.0.0.1:8554/devtest");
            var decoder = new AVDecoder();
            var videoSource = new VideoSource();
            var audioSource = new AudioSource();
            int port = device.GetInformation().OutputsInformation.OfType<SdiOutputInformation>().First().PortIndex;
            var videoOut = new LocalVideoOut { PortIndex = port };
            videoOut.Settings.UserAction = UserAction.Start;
            var audioOut = new LocalAudioOut { PortIndex = port };
            audioOut.Settings.Enable = true;
            pipeline.Modules.AddRange(new IModule[] { receiver, decoder, videoSource, audioSource, videoOut, audioOut });
            pipeline.Connect(receiver, decoder);
            pipeline.Connect(decoder, videoSource);
            pipeline.Connect(decoder, audioSource);
            pipeline.Connect(videoSource, videoOut);
            pipeline.Connect(audioSource, audioOut);
            Settings settings = device.GetSettings();
            settings.Pipeline = pipeline;
            Apply(settings);

            string[] state = fixture.Daemon.State;
            string netClient = state.Single(l => l.StartsWith("module ") && l.Contains(" Src_NetClient ") && l.Contains("started=1") && l.EndsWith("text=\"rtsp://127.0.0.1:8554/devtest\"")).Split(' ')[1];
            string display = state.Single(l => l.StartsWith("module ") && l.Contains($" Dst_Display port={port} ")).Split(' ')[1];
            string playback = state.Single(l => l.StartsWith("module ") && l.Contains($" Dst_AudioPlayback port={port} ")).Split(' ')[1];
            Assert.Contains($"link {netClient} {display} input=0 video", state);
            Assert.Contains($"link {netClient} {playback} input=0 audio", state);
            // The unit's stream information for the receiver carries the stream the board parses.
            StreamInformation stream = device.GetInformation().StreamsInformation[receiver.ModuleID];
            Assert.Equal(StreamingProtocol.RTSP, stream.Protocol);
            Assert.Equal(60, stream.FrameRate.Numerator / stream.FrameRate.Denominator);

            // The output switched off stops the net client.
            settings = device.GetSettings();
            settings.Pipeline.Modules.OfType<LocalVideoOut>().Single().Settings.UserAction = UserAction.Stop;
            settings.Pipeline.Modules.OfType<LocalAudioOut>().Single().Settings.Enable = false;
            Apply(settings);
            Assert.Contains(fixture.Daemon.State, l => l.StartsWith($"module {netClient} Src_NetClient ") && l.Contains("started=0"));
        }

        /// <summary>Job 4: the front-panel buttons walk the LCD menu.</summary>
        [Fact]
        public void FrontPanelButtonsWalkTheLcdMenu()
        {
            var daemon = fixture.Daemon;
            // Back to the top, then: right, enter (Device Config.), enter (Network Settings), enter (LAN 1).
            foreach (int button in new[] { 0, 0, 0, 0 })
                daemon.Press(button);
            Assert.True(Daemon.WaitFor(() => daemon.Lcd[0] == "==== Main Menu =====" && daemon.Lcd[1] == "<   Device Info.   >", Wait), string.Join("|", daemon.Lcd));

            daemon.Press(1);
            Assert.True(Daemon.WaitFor(() => daemon.Lcd[0] != "==== Main Menu =====", Wait));
            // The Device Info pages: right arrow until the LAN 1 IPv4 address.
            for (int i = 0; i < 10 && daemon.Lcd[0] != "LAN1 IPv4 Address:"; i++)
            {
                string before = daemon.Lcd[0];
                daemon.Press(5);
                Daemon.WaitFor(() => daemon.Lcd[0] != before, Wait);
            }
            Assert.Equal("LAN1 IPv4 Address:", daemon.Lcd[0]);
            Assert.False(string.IsNullOrWhiteSpace(daemon.Lcd[1]));

            daemon.Press(0);
            daemon.Press(5);
            daemon.Press(1);
            daemon.Press(1);
            Assert.True(Daemon.WaitFor(() => daemon.Lcd[0] == "= Network Settings =" && daemon.Lcd[1] == "<      LAN 1       >", Wait), string.Join("|", daemon.Lcd));
            foreach (int button in new[] { 0, 0, 0 })
                daemon.Press(button);
        }

        /// <summary>Job 4: the front panel's "Save on USB 1" copies a log package onto the drive in USB port 1.</summary>
        [Fact]
        public void FrontPanelSavesTheLogsOnTheUsbDrive()
        {
            Assert.True(fixture.DriveMounted, "A tmpfs could not be mounted (the test needs root)");
            var daemon = fixture.Daemon;
            void Press(int button, Func<string[], bool> until)
            {
                daemon.Press(button);
                Assert.True(Daemon.WaitFor(() => until(daemon.Lcd), Wait), string.Join("|", daemon.Lcd));
            }
            void MoveTo(int button, string entry)
            {
                for (int i = 0; i < 12 && !daemon.Lcd[1].Contains(entry); i++)
                {
                    string before = daemon.Lcd[1];
                    Press(button, lcd => lcd[1] != before);
                }
                Assert.Contains(entry, daemon.Lcd[1]);
            }
            foreach (int button in new[] { 0, 0, 0, 0 })
                daemon.Press(button);
            Assert.True(Daemon.WaitFor(() => daemon.Lcd[0] == "==== Main Menu =====", Wait), string.Join("|", daemon.Lcd));

            // Right and enter: Device Config., Maintenance, Manage logs; down to the drive's entry and enter.
            MoveTo(5, "Device Config.");
            Press(1, lcd => lcd[0].Contains("Device Config."));
            MoveTo(5, "Maintenance");
            Press(1, lcd => lcd[0].Contains("Maintenance"));
            MoveTo(5, "Manage logs");
            Press(1, lcd => lcd[0].Contains("Manage logs"));
            MoveTo(3, "Save on USB 1");
            Press(1, lcd => lcd[1].Contains("Copy done"));

            string copy = Directory.GetFiles(fixture.DrivePath, "logs-*.zip").Single();
            string package = Path.Combine(daemon.Root, "usr/share/apache2/htdocs/files/logs", Path.GetFileName(copy));
            Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(copy));
            File.Delete(copy);
            foreach (int button in new[] { 0, 0, 0, 0 })
                daemon.Press(button);
            Assert.True(Daemon.WaitFor(() => daemon.Lcd[0] == "==== Main Menu =====", Wait), string.Join("|", daemon.Lcd));
            MoveTo(5, "Device Info.");
        }

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern IntPtr ptsname(int fd);

        /// <summary>Job 5: with RS232 on and no forwarding mode, the serial port answers the console's commands.</summary>
        [Fact]
        public void SerialConsoleListsAndDisablesStreamers()
        {
            // The serial port is a pseudo-terminal whose other end this test holds.
            int master = posix_openpt(2 | 256); // O_RDWR | O_NOCTTY
            Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0);
            string slave = Marshal.PtrToStringAnsi(ptsname(master));
            Directory.CreateDirectory(Path.Combine(fixture.Daemon.Root, "dev"));
            Assert.Equal(0, Syscall.symlink(slave, Path.Combine(fixture.Daemon.Root, "dev/ttyS1")));

            using (var port = new UnixStream(master, true))
            {
                var received = new StringBuilder();
                var reader = new Thread(() =>
                {
                    var buffer = new byte[1024];
                    try
                    {
                        int count;
                        while ((count = port.Read(buffer, 0, buffer.Length)) > 0)
                            lock (received) received.Append(Encoding.ASCII.GetString(buffer, 0, count));
                    }
                    catch (Exception)
                    {
                        // The port closed.
                    }
                }) { IsBackground = true };
                reader.Start();
                Func<string> text = () => { lock (received) return received.ToString(); };

                Settings settings = device.GetSettings();
                settings.Pipeline = EncoderPipeline(1, "serialtest", out var streamer);
                settings.Rs232 = new Rs232Settings() { Enable = true, Mode = RS232Mode.NotSpecified };
                Apply(settings);
                Assert.True(Daemon.WaitFor(() => text().Contains("> "), Wait), text());

                byte[] command = Encoding.ASCII.GetBytes("LS\r");
                port.Write(command, 0, command.Length);
                Assert.True(Daemon.WaitFor(() => text().Contains($"GUID: {streamer.ModuleID}, Enabled,  serialtest"), Wait), text());

                command = Encoding.ASCII.GetBytes($"DS {streamer.ModuleID}\r");
                port.Write(command, 0, command.Length);
                Assert.True(Daemon.WaitFor(() => device.GetSettings().Pipeline.Modules.OfType<Streamer<RTSPSettings>>()
                    .Single(s => s.ModuleID == streamer.ModuleID).Settings.UserAction == UserAction.Stop, Wait), text());

                settings = device.GetSettings();
                settings.Rs232 = new Rs232Settings();
                Apply(settings);
            }
        }

        /// <summary>The unit's serial port as a new pseudo-terminal; returns the end this test holds.</summary>
        int OpenSerialPort()
        {
            int master = posix_openpt(2 | 256); // O_RDWR | O_NOCTTY
            Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0);
            string link = Path.Combine(fixture.Daemon.Root, "dev/ttyS1");
            Directory.CreateDirectory(Path.GetDirectoryName(link));
            File.Delete(link);
            Assert.Equal(0, Syscall.symlink(Marshal.PtrToStringAnsi(ptsname(master)), link));
            return master;
        }

        /// <summary>Job 5: the serial console ends, and the daemon runs on, when the other end of the line goes away.</summary>
        [Fact]
        public void SerialConsoleEndsWhenItsPortGoesAway()
        {
            var port = new UnixStream(OpenSerialPort(), true);
            Settings settings = device.GetSettings();
            settings.Rs232 = new Rs232Settings() { Enable = true, Mode = RS232Mode.NotSpecified };
            Apply(settings);
            Thread.Sleep(1000);
            port.Close();
            Thread.Sleep(3000);
            Assert.False(fixture.Daemon.Process.HasExited, fixture.Daemon.Output);
            settings = device.GetSettings();
            settings.Rs232 = new Rs232Settings();
            Apply(settings);
        }

        /// <summary>Job 5: transparent RS232 set again at another rate moves the forwarding to the new port settings, and the daemon runs on as data comes.</summary>
        [Fact]
        public void TransparentSerialSettingsCanBeChanged()
        {
            using (var port = new UnixStream(OpenSerialPort(), true))
            {
                // The unit at the other end keeps sending frames.
                bool sending = true;
                var sender = new Thread(() =>
                {
                    byte[] frame = Encoding.ASCII.GetBytes("x][");
                    while (Volatile.Read(ref sending))
                    {
                        port.Write(frame, 0, frame.Length);
                        Thread.Sleep(100);
                    }
                }) { IsBackground = true };
                sender.Start();
                try
                {
                    Settings settings = device.GetSettings();
                    settings.Rs232 = new Rs232Settings() { Enable = true, Mode = RS232Mode.Transparent, BaudRate = RS232BaudRate.Baud115200 };
                    Apply(settings);
                    settings = device.GetSettings();
                    settings.Rs232.BaudRate = RS232BaudRate.Baud9600;
                    Apply(settings);

                    Thread.Sleep(1000);
                    Assert.False(fixture.Daemon.Process.HasExited, fixture.Daemon.Output);
                    Assert.Equal(RS232BaudRate.Baud9600, device.GetSettings().Rs232.BaudRate);

                    settings = device.GetSettings();
                    settings.Rs232 = new Rs232Settings();
                    Apply(settings);
                }
                finally
                {
                    Volatile.Write(ref sending, false);
                    sender.Join();
                }
            }
        }

        /// <summary>Job 5: in transparent mode, a routing switcher's hello packet leaves the daemon running.</summary>
        [Fact]
        public void TransparentSerialPortTakesARoutingSwitcherHello()
        {
            using (var port = new UnixStream(OpenSerialPort(), true))
            {
                Settings settings = device.GetSettings();
                settings.Rs232 = new Rs232Settings() { Enable = true, Mode = RS232Mode.Transparent };
                Apply(settings);
                byte[] hello = Encoding.ASCII.GetBytes("[0 764189278/0]72/0][0][");
                port.Write(hello, 0, hello.Length);
                Thread.Sleep(3000);
                Assert.False(fixture.Daemon.Process.HasExited, fixture.Daemon.Output);
            }
            Settings off = device.GetSettings();
            off.Rs232 = new Rs232Settings();
            Apply(off);
        }

        /// <summary>Job 6: the daemon measures its removable drive with GetDriveInfo and reports it in its statistics.</summary>
        [Fact]
        public void RemovableDriveSpaceIsMeasuredAndReported()
        {
            Assert.True(fixture.DriveMounted, "A tmpfs could not be mounted (the test needs root)");
            Assert.Contains(device.GetInformation().StoragesInformation, s => s.Id == "USBKEY");

            var statistics = new EventSink<StatisticsCreatedEventArgs>(device.StatisticsCreated);
            try
            {
                device.StartDeviceThread();
                var usage = statistics.WaitFor(e => e.Statistics.StorageUsages.Any(u => u.Label == "USBKEY"), Wait);
                Assert.True(usage != null, "No usage of the drive:\n" + fixture.Daemon.Output);
                var drive = usage.Statistics.StorageUsages.Single(u => u.Label == "USBKEY");
                Assert.Equal(DaemonFixture.DriveSize, drive.TotalSize);
                Assert.Equal(DaemonFixture.DriveSize, drive.AvailableFreeSpace);
            }
            finally
            {
                statistics.Unregister();
            }
        }

        /// <summary>Job 6: a drive whose label holds a space is measured and reported too.</summary>
        [Fact]
        public void RemovableDriveWithASpaceInItsLabelIsMeasured()
        {
            string drive = Path.Combine(fixture.Daemon.Root, "media/storage/MY KEY");
            Directory.CreateDirectory(drive);
            Assert.True(DaemonFixture.Run("mount", $"-t tmpfs -o size={DaemonFixture.DriveSize} /dev/sdv1 \"{drive}\"") == 0, "A tmpfs could not be mounted (the test needs root)");
            var statistics = new EventSink<StatisticsCreatedEventArgs>(device.StatisticsCreated);
            try
            {
                // The device thread handles the signal with which the system tells of a new drive.
                device.StartDeviceThread();
                Syscall.kill(fixture.Daemon.Process.Id, Signum.SIGUSR1);
                Assert.True(Daemon.WaitFor(() => device.GetInformation().StoragesInformation.Any(s => s.Id == "MY KEY"), Wait));
                var usage = statistics.WaitFor(e => e.Statistics.StorageUsages.Any(u => u.Label == "MY KEY"), Wait);
                Assert.True(usage != null, "No usage of the drive:\n" + fixture.Daemon.Output);
                Assert.Equal(DaemonFixture.DriveSize, usage.Statistics.StorageUsages.Single(u => u.Label == "MY KEY").TotalSize);
            }
            finally
            {
                statistics.Unregister();
                DaemonFixture.Run("umount", $"\"{drive}\"");
                Syscall.kill(fixture.Daemon.Process.Id, Signum.SIGUSR1);
            }
        }

        /// <summary>Job 6: the time settings set the zone with timedatectl and the NTP server in systemd-timesyncd's drop-in.</summary>
        [Fact]
        public void TimeSettingsSetTheZoneAndTheNtpServer()
        {
            string root = fixture.Daemon.Root;
            Settings settings = device.GetSettings();
            settings.TimeSettings = new TimeSettings { TimeZone = DeviceTimeZone.Europe_Paris, NTPServerEnabled = true, NTPServerAddress = "ntp.devtest" };
            Apply(settings);

            Assert.Equal(settings.TimeSettings, device.GetSettings().TimeSettings);
            Assert.Contains("NTP=ntp.devtest", File.ReadAllLines(Path.Combine(root, "etc/systemd/timesyncd.conf.d/ntp-server.conf")));
            // The service manager and clock stand-ins' state: time synchronisation restarted, the zone linked, NTP on.
            Assert.Equal("active", File.ReadAllText(Path.Combine(root, "run/systemd/systemd-timesyncd.service")).Trim());
            Assert.EndsWith("zoneinfo/Europe/Paris", new Mono.Unix.UnixSymbolicLinkInfo(Path.Combine(root, "etc/localtime")).ContentsPath);
            Assert.Equal("yes", File.ReadAllText(Path.Combine(root, "var/lib/timedatectl/ntp")).Trim());
        }

        /// <summary>
        /// Job 6: credentials for a share the file server stand-in (stubs/cifs) holds make it a mounted network storage, a
        /// recorder whose destination is that share writes its file into the share, and the share is unmounted with it.
        /// </summary>
        [Fact]
        public void RecorderWritesIntoTheNetworkShare()
        {
            const string share = "//127.0.0.1/recordings";
            string shareFolder = Path.Combine(fixture.Daemon.Root, "srv/smb/127.0.0.1/recordings");
            Directory.CreateDirectory(shareFolder);
            File.WriteAllText(shareFolder + ".users", "recorder:secret\n");
            var extraData = new SettingsExtraData();
            extraData.NetworkShareCredentials.Add(share, new Credentials { UserName = "recorder", Password = "secret" });
            Settings settings = device.GetSettings();
            settings.Pipeline = EncoderPipeline(0, "sharetest", out _);
            var recorder = new Recorder();
            recorder.Settings.RecordingPath = share;
            recorder.Settings.FileNamePrefix = "share";
            recorder.Settings.UserAction = UserAction.Start;
            settings.Pipeline.Modules.Add(recorder);
            settings.Pipeline.Connect(settings.Pipeline.Modules.OfType<Encoder>().Single(), recorder);
            Apply(settings, extraData);

            var storages = device.GetInformation().StoragesInformation;
            Assert.Contains(storages, s => s.Id == share && s.Type == StorageType.Network && s.CredentialsSet && s.IsMounted);
            Assert.DoesNotContain(storages, s => s.Type == StorageType.Removable && s.Id != "USBKEY");
            Assert.True(Daemon.WaitFor(() => Directory.GetFiles(shareFolder, "share_*.mp4").Length == 1, Wait), fixture.Daemon.Output);

            settings = device.GetSettings();
            settings.Pipeline = new Pipeline();
            Apply(settings);
            // The share is unmounted once the recorder has closed its file.
            Assert.True(Daemon.WaitFor(() => device.GetInformation().StoragesInformation.Any(s => s.Id == share && !s.IsMounted), Wait), fixture.Daemon.Output);
            Assert.DoesNotContain(File.ReadAllLines("/proc/mounts"), l => l.StartsWith(share + " "));

            // Credentials without a user name forget the share.
            extraData.NetworkShareCredentials[share] = new Credentials();
            Apply(device.GetSettings(), extraData);
        }

        /// <summary>Job 6: a recorder refused for a share without room to record unmounts it, and starts once the room is there.</summary>
        [Fact]
        public void RecorderRefusedOnAFullShareStartsOnceItHasRoom()
        {
            const string share = "//127.0.0.1/full";
            string shareFolder = Path.Combine(fixture.Daemon.Root, "srv/smb/127.0.0.1/full");
            Directory.CreateDirectory(shareFolder);
            File.WriteAllText(shareFolder + ".users", "recorder:secret\n");
            Assert.True(DaemonFixture.Run("mount", $"-t tmpfs -o size={DaemonFixture.DriveSize} full {shareFolder}") == 0, "A tmpfs could not be mounted (the test needs root)");
            var extraData = new SettingsExtraData();
            extraData.NetworkShareCredentials.Add(share, new Credentials { UserName = "recorder", Password = "secret" });
            Settings settings = device.GetSettings();
            settings.Pipeline = EncoderPipeline(0, "fulltest", out _);
            var recorder = new Recorder();
            recorder.Settings.RecordingPath = share;
            recorder.Settings.FileNamePrefix = "full";
            recorder.Settings.UserAction = UserAction.Start;
            settings.Pipeline.Modules.Add(recorder);
            settings.Pipeline.Connect(settings.Pipeline.Modules.OfType<Encoder>().Single(), recorder);

            Assert.False(device.SetSettings(settings, extraData, "tester", "127.0.0.1").Item1.IsSuccess);
            Assert.DoesNotContain(File.ReadAllLines("/proc/mounts"), l => l.StartsWith(share + " "));
            // With room on the share, the daemon's next try starts the recorder.
            Assert.True(Daemon.WaitFor(() => DaemonFixture.Run("umount", shareFolder) == 0, Wait));
            Assert.True(Daemon.WaitFor(() => Directory.GetFiles(shareFolder, "full_*.mp4").Length == 1, Wait), fixture.Daemon.Output);

            settings.Pipeline = new Pipeline();
            Apply(settings);
            Assert.True(Daemon.WaitFor(() => !File.ReadAllLines("/proc/mounts").Any(l => l.StartsWith(share + " ")), Wait), fixture.Daemon.Output);
            extraData.NetworkShareCredentials[share] = new Credentials();
            Apply(device.GetSettings(), extraData);
        }

        /// <summary>Job 6: credentials for a recording share whose host does not resolve are kept, and the share is reported unreachable.</summary>
        [Fact]
        public void UnreachableRecordingShareIsReported()
        {
            const string share = "//share.invalid/recordings";
            var extraData = new SettingsExtraData();
            extraData.NetworkShareCredentials.Add(share, new Credentials { UserName = "recorder", Password = "secret" });
            var result = device.SetSettings(device.GetSettings(), extraData, "tester", "127.0.0.1").Item1;

            Assert.Contains(result.Results, r => r.Value == ResultValue.NetworkShareInvalidOrUnreachable);
            Assert.Contains(device.GetInformation().StoragesInformation, s => s.Id == share && s.Type == StorageType.Network && s.CredentialsSet && !s.IsMounted);

            // Credentials without a user name forget the share.
            extraData.NetworkShareCredentials[share] = new Credentials();
            Apply(device.GetSettings(), extraData);
        }
    }
}
