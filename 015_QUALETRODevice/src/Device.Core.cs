using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Mono.Unix;
using Mono.Unix.Native;
using Nito.AsyncEx;
using QUALETRO.Device.Remoting.Types;
using QUALETRO.Device.Remoting.Utils;
using QUALETRO.Device.Utils;
using QUALETRO.Types;
using Utilities.Device;
using NetworkInterface = System.Net.NetworkInformation.NetworkInterface;

namespace QUALETRO.Device
{
    /// <summary>
    /// The device's state and its start: the singleton, the fields the other pieces share, the
    /// constants of the files it reads and writes, and the wiring done by InitAsync.
    /// </summary>
    public partial class Device : IDevice
    {
        #region Constants

        // The appliance's files; $QUALETRO_ROOT moves them under a test folder (Utilities.Device.DevicePaths).
        internal static readonly string SettingsFile = DevicePaths.Map("/rw/config/DeviceSettings.json");
        internal static readonly string DynamicSettingsFile = DevicePaths.Map("/rw/config/DeviceDynamicSettings.json");
        internal static readonly string FriendlyNameAsHostnameFile = DevicePaths.Map("/rw/config/hostname");
        internal static readonly string EDIDOverrideFileFormat = DevicePaths.Map("/rw/config/EDIDOverride{0}.bin");
        internal static readonly string DisableEDIDPassThroughFile = DevicePaths.Map("/rw/config/DisableEDIDPassThrough");
        internal static readonly string ResetOnLanFilePath = DevicePaths.Map("/rw/config/ResetOnLan");
        internal static readonly string RS232ConfigFile = DevicePaths.Map("/rw/config/remote-serial.conf");
        internal static readonly string RS232StatusCodeFile = DevicePaths.Map("/tmp/remote-serial.status");
        internal static readonly string RS232SerialPortName = DevicePaths.Map("/dev/ttyS1");
        internal const string RS232ErrorCode = "ErrorCode";
        internal const string ServiceControlCommand = "systemctl";
        internal static readonly string ApacheDocumentRoot = DevicePaths.Map("/var/run/apache2");
        internal static readonly string HlsDocumentFolder = "live";
        /// <summary>The method name of a network protocol that is switched off.</summary>
        internal const string OFFText = "off";
        /// <summary>A settings change still running after this long (ms) marks the device hung.</summary>
        internal const int SetSettingsTimeout = 120000;
        /// <summary>The statistics thread must come round within this time (ms), or the device is not alive.</summary>
        internal const int ProcessingThreadTimeout = 30000;
        /// <summary>The board's GPIO lines (tally inputs and outputs), one folder per exported line.</summary>
        internal static readonly string GpioFolder = DevicePaths.Map("/sys/class/gpio");

        #endregion

        #region State

        readonly object syncInformation = new object();
        readonly object syncInitLog = new object();
        readonly object syncDynamicSettings = new object();
        readonly AsyncLock settingsAsyncLock = new AsyncLock();
        Settings settings;
        DynamicSettings dynamicSettings;
        Information information = new Information();
        LowLevelFrontEnd lowLevelFrontEnd;
        PipelineController pipelineController;
        ExternalStorage externalStorage;
        RecorderNetworkShare recorderNetworkShare;
        NetInterfaceMonitor netInterfaceMonitor;
        LCDController lcdController;
        SV2DeviceHDCPHelper sv2DeviceHDCPHelper;
        CPUUsage statsCPUUsage;
        SerialPort rs232SerialPort;
        Thread rs232Thread;
        CancellationTokenSource rs232CancelTokenSource;
        System.Timers.Timer saveDynamicSettingsTimer;
        Timer deviceThreadAliveTimer;
        Timer setSettingsTimer;
        CancellationTokenSource cancelSourceLogStatistics;
        MemoryDataRing<LogMessage> initLogs = new MemoryDataRing<LogMessage>(1000);
        long initLogIndex;
        bool initLoggingInProgress = true;
        bool initialized;
        bool disposed;
        bool deviceThreadAlive = true;
        bool setSettingsHung;
        bool[] latencyLogs = new bool[5];
        Dictionary<NetworkInterfaceId, string> interfaceMapping = new Dictionary<NetworkInterfaceId, string>();
        List<ActionButtonConfig> actionButtonConfigList = new List<ActionButtonConfig>();

        #endregion

        public static IDevice Instance => instance ?? (instance = new Device());

        Device()
        {
        }

        public event EventHandler<InfoChangedEventArgs> InfoChanged;
        public event EventHandler<StatisticsCreatedEventArgs> StatisticsCreated;
        public event EventHandler<SettingsChangedEventArgs> SettingsChangedAutonomously;
        public event EventHandler<LogChangedEventArgs> LogChanged;

        public Information Information => information;
        public Settings Settings => settings;
        public DynamicSettings DynamicSettings => dynamicSettings;
        public Settings DefaultSettings { get; private set; }
        public DynamicSettings DefaultDynamicSettings { get; private set; }
        public object ExternalStorage => externalStorage;

        /// <summary>
        /// Opens the board, describes it, loads the saved settings (or the board's defaults), then
        /// creates the pipeline, the storages, the LCD menu and the action buttons, and applies the
        /// settings. The threads start with StartDeviceThread.
        /// </summary>
        public async Task<bool> InitAsync()
        {
            Log.Info("[Device/InitAsync] Opening the board...");
            lowLevelFrontEnd = new LowLevelFrontEnd();
            lowLevelFrontEnd.Open();
            sv2DeviceHDCPHelper = new SV2DeviceHDCPHelper(lowLevelFrontEnd.BoardHandle);

            var deviceInfo = lowLevelFrontEnd.DeviceInformation;
            var persistentInfo = new DevicePersistentInfo();
            lock (syncInformation)
            {
                information.SerialNumber = deviceInfo.m_szSerialNumber;
                information.ProductName = deviceInfo.m_szProductName;
                information.VendorID = deviceInfo.m_uiVendorId;
                information.DeviceID = deviceInfo.m_uiDeviceId;
                information.SubsystemID = (int)deviceInfo.m_uiSubSystemId;
                information.PCBNumber = deviceInfo.m_szPcbNumber;
                information.PCBRevision = deviceInfo.m_uiPcbRev.ToString();
                information.FirmwareRevision = deviceInfo.m_szFirmwareVersion;
                information.PINSReleaseDate = deviceInfo.m_szPinsReleaseDate;
                information.LocalMemorySize = (int)deviceInfo.m_uiLocalMemorySize;
                information.SystemMemorySize = (int)deviceInfo.m_uiSystemMemorySize;
                information.MaximumApertureSize = (int)deviceInfo.m_uiMaxApertureSize;
                // The video inputs, then the analog audio inputs, whose ports follow them.
                information.InputCount = (int)deviceInfo.m_uiVinCount + lowLevelFrontEnd.AnalogAudioInputPortIndices.Length;
                information.InputsInformation = new InputInformation[information.InputCount];
                information.Components = UnitComponents.HasLowLevelFrontEnd | UnitComponents.HasEthernet
                    | (sv2DeviceHDCPHelper.IsHDCPCapable ? UnitComponents.HasDeviceHDCPCapabilities : 0);
                information.IsRecordingSupported = true;
            }
            InitFixedInputInfo();
            // The board's video (SDI) outputs, at the array index of their port, then the analog audio outputs; the clients read OutputCount of them.
            information.OutputsInformation = Enumerable.Range(0, (int)deviceInfo.m_uiVoutCount).Select(port => (OutputInformation)new SdiOutputInformation { PortIndex = port })
                .Concat(information.OutputsInformation ?? new OutputInformation[0]).ToArray();
            information.OutputCount = information.OutputsInformation?.Length ?? 0;
            InitNetworkInfo(false);

            Log.Info("[Device/InitAsync] Creating the storages and the pipeline...");
            externalStorage = new ExternalStorage();
            recorderNetworkShare = new RecorderNetworkShare();
            recorderNetworkShare.Init();
            var streamCredentials = new StreamCredentials();
            streamCredentials.Init();
            recorderNetworkShare.NetworkShareChanged += RecorderNetworkShareChangedHandler;
            recorderNetworkShare.CredentialsChanged += RecorderNetworkShareCredentialsChangedHandler;
            pipelineController = new PipelineController(lowLevelFrontEnd, recorderNetworkShare, externalStorage, streamCredentials, this,
                sv2DeviceHDCPHelper.IsHDCPEnabled);
            pipelineController.NetServerStateChanged += NetServerStateChangedHandler;
            pipelineController.StreamActionChanged += StreamActionChangedHandler;
            pipelineController.InputSignalChanged += InputSignalChangedHandler;
            pipelineController.RecorderStateChanged += RecorderStateChangedHandler;
            pipelineController.AudioSettingsOverridden += AudioSettingsOverriddenHandler;
            pipelineController.UpdateSettingsChangedAutonomously += UpdateSettingsChangedAutonomouslyHandlerAsync;
            pipelineController.PassthroughChanged += PassthroughChangedHandler;

            DefaultSettings = new Settings() { FriendlyName = information.ProductName, Pipeline = CreateDefaultPipeline() };
            // Each adjustable audio port starts with the gain or volume and mute the board has.
            DefaultDynamicSettings = new DynamicSettings()
            {
                InputsSettings = lowLevelFrontEnd.GainRangesByInputPortIndex.Keys.Select(port =>
                {
                    pipelineController.GetInputGainAndMute(port, out int gain, out _, out bool mute);
                    return new InputDynamicSettings() { PortIndex = port, Gain = gain, Mute = mute };
                }).ToArray(),
                OutputsSettings = lowLevelFrontEnd.VolumeRangesByOutputPortIndex.Keys.Select(port =>
                {
                    pipelineController.GetOutputVolumeAndMute(port, out int volume, out _, out bool mute);
                    return new OutputDynamicSettings() { PortIndex = port, Volume = volume, Mute = mute };
                }).ToArray()
            };
            settings = File.Exists(SettingsFile) ? LoadSettings() : null;
            if (settings == null)
            {
                Log.Info($"[Device/InitAsync] No settings in {SettingsFile}: the defaults are used");
                settings = DefaultSettings.DeepClone() as Settings;
                SaveSettings(settings);
            }
            // The network settings are those of the machine's adapters, read as an IP change reads them.
            LoadNetworkSettings(out EthernetInterface eth1, out EthernetInterface eth2, ref interfaceMapping);
            settings.EthernetInterface1 = eth1;
            settings.EthernetInterface2 = eth2;
            dynamicSettings = File.Exists(DynamicSettingsFile) ? LoadDynamicSettings() : DefaultDynamicSettings.DeepClone() as DynamicSettings;
            saveDynamicSettingsTimer = new System.Timers.Timer(1000) { AutoReset = false };
            saveDynamicSettingsTimer.Elapsed += (sender, e) => SaveDynamicSettings(dynamicSettings);

            EnsureCaptureModuleActionButtonsAreValid(settings);
            UpgradeMpeg2TsSRTStreamToSRT(settings.Pipeline);
            ValidatePipelineNetworkInterface(settings.Pipeline);

            Log.Info("[Device/InitAsync] Applying the pipeline...");
            // No share credentials are given at start (an empty set, not null, which the share code refuses).
            var pipelineResult = await pipelineController.ApplyChangesAsync(settings.Pipeline, settings.LocalPreview, new Dictionary<string, Credentials>(), null,
                information.IsRecordingSupported, !settings.AllowRecording, information.EthernetInterface1, information.EthernetInterface2, false)
                .ConfigureAwait(false);
            if (!pipelineResult.IsSuccess)
            {
                Log.Warn("[Device/InitAsync] The saved pipeline could not be applied: " + pipelineResult);
            }
            ApplyDynamicSettings();

            netInterfaceMonitor = new NetInterfaceMonitor();
            netInterfaceMonitor.IPChanged += OnIPChange;
            lcdController = new LCDController(lowLevelFrontEnd, settings, information, externalStorage, persistentInfo, pipelineController, this,
                netInterfaceMonitor);
            lowLevelFrontEnd.ButtonStateChanged += ButtonStateChangedHandler;
            InitActionButton();
            UpdateActionButtonLED();
            UpdateStorageInfo();

            if (settings.Rs232 != null && settings.Rs232.Enable)
            {
                await SetRS232Settings(settings.Rs232).ConfigureAwait(false);
            }

            initialized = true;
            Log.Info("[Device/InitAsync] Done");
            return true;
        }

        /// <summary>The default pipeline of the board's model.</summary>
        Pipeline CreateDefaultPipeline()
        {
            switch ((SubSystemID)information.SubsystemID)
            {
                case SubSystemID.MonarchEdgeEncoder10Bit:
                    return DefaultFlexible10BitPipeline.Create(information.InputsInformation, information.OutputsInformation, lowLevelFrontEnd);
                case SubSystemID.MonarchEdgeDecoder:
                    return DefaultFlexibleDecoderPipeline.Create(information.InputsInformation, information.OutputsInformation, lowLevelFrontEnd);
                case SubSystemID.MonarchEdgeEncoderDecoder:
                    return DefaultFlexibleEncDecPipeline.Create(information.InputsInformation, information.OutputsInformation, lowLevelFrontEnd);
                default:
                    return DefaultFlexiblePipeline.Create(information.InputsInformation, information.OutputsInformation, lowLevelFrontEnd);
            }
        }

        /// <summary>
        /// Starts the statistics thread, whose passes keep the device alive, and the timer that
        /// marks a settings change as hung.
        /// </summary>
        public void StartDeviceThread()
        {
            if (cancelSourceLogStatistics != null)
            {
                return;
            }
            cancelSourceLogStatistics = new CancellationTokenSource();
            deviceThreadAliveTimer = new Timer(_ => deviceThreadAlive = false, null, ProcessingThreadTimeout, Timeout.Infinite);
            setSettingsTimer = new Timer(_ => setSettingsHung = true, null, Timeout.Infinite, Timeout.Infinite);
            _ = StartStatisticsPollingAsync();
            StartUnixSignalsHandlerThread();
            StartTallyMonitorThread();
        }

        /// <summary>Waits for SIGUSR1 (storages changed) and the LCD off/on signals.</summary>
        public Thread StartUnixSignalsHandlerThread()
        {
            var thread = new Thread(NetworkShareSignalObserver) { Name = "Device/UnixSignals", IsBackground = true };
            thread.Start();
            return thread;
        }

        public void DispatchLogChanged(string logMessage)
        {
            DispatchLogChanged(new LogMessage() { Message = logMessage, Time = DateTime.Now.ToString("o") });
        }
        public Task<Tuple<AggregateResult, Settings>> SetSettingsAsync(IDeviceSettings updatedSettings, SettingsExtraData extraData, string userName, string ipAddress)
        {
            return SetSettingsAsync((Settings)updatedSettings, extraData, userName, ipAddress);
        }

        public bool IsVideoSignalPresent(int portIndex)
        {
            lock (syncInformation)
            {
                return portIndex >= 0 && portIndex < (information.InputsInformation?.Length ?? 0)
                    && (information.InputsInformation[portIndex]?.IsVideoSignalPresent ?? false);
            }
        }

        /// <summary>Whether the stream with this module id is in the given connection state.</summary>
        public bool IsConnectionState(Guid guid, ConnectionState connectionState)
        {
            lock (syncInformation)
            {
                return information.StreamsInformation != null && information.StreamsInformation.TryGetValue(guid, out StreamInformation stream)
                    && stream?.ConnectionStateManager?.ConnectionState == connectionState;
            }
        }

        /// <summary>0 is off, then fatal, error, warning, info, and 5 or more is debug.</summary>
        public bool SetLogLevel(uint logLevel)
        {
            log4net.Core.Level[] levels = { log4net.Core.Level.Off, log4net.Core.Level.Fatal, log4net.Core.Level.Error, log4net.Core.Level.Warn,
                log4net.Core.Level.Info, log4net.Core.Level.Debug };
            var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository(typeof(Device).Assembly);
            hierarchy.Root.Level = levels[Math.Min(logLevel, (uint)levels.Length - 1)];
            hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Turns the latency statistics of the board on or off: total and encoder latency are
        /// measured by the running net servers, decoder latency by the receivers. The choice is
        /// kept for the streamers created later.
        /// </summary>
        public bool SetLatencyLogs(bool totalLatencyEnabled, bool videoEncoderLatencyEnabled, bool audioEncoderLatencyEnabled, bool videoDecoderLatencyEnabled, bool audioDecoderLatencyEnabled)
        {
            latencyLogs = new[] { totalLatencyEnabled, videoEncoderLatencyEnabled, audioEncoderLatencyEnabled, videoDecoderLatencyEnabled, audioDecoderLatencyEnabled };
            Log.Info($"[Device/SetLatencyLogs] total={totalLatencyEnabled} video encoder={videoEncoderLatencyEnabled} audio encoder={audioEncoderLatencyEnabled} "
                + $"video decoder={videoDecoderLatencyEnabled} audio decoder={audioDecoderLatencyEnabled}");
            return pipelineController.SetLatencyStatistics(latencyLogs.Any(enabled => enabled));
        }

        /// <summary>
        /// Keeps the black burst (genlock) output's state and format with the settings; a format
        /// outside the known ones is refused.
        /// </summary>
        public bool SetBlackBurstSettings(GenlockSettings genlockSettings)
        {
            if (genlockSettings == null || !Enum.IsDefined(typeof(BlackBurstResolution), genlockSettings.GenlockResolution))
            {
                return false;
            }
            using (settingsAsyncLock.Lock())
            {
                settings.GenlockSettings.IsEnabled = genlockSettings.IsEnabled;
                settings.GenlockSettings.GenlockResolution = genlockSettings.GenlockResolution;
                SaveSettings(settings);
            }
            DispatchSettingsChangedAutonomously();
            return true;
        }

        /// <summary>Keeps the sync group settings with the dynamic settings.</summary>
        public Tuple<Result, DynamicSettings> SetSyncSettings(SyncGroupDynamicSettings syncSettings)
        {
            dynamicSettings.SyncGroupSettings = syncSettings;
            LazySaveDynamicSettings();
            return new Tuple<Result, DynamicSettings>(new Result(ResultValue.Success, nameof(SetSyncSettings)), dynamicSettings.DeepClone() as DynamicSettings);
        }

        /// <summary>
        /// Lights or darkens a tally output: the GPIO line at the first tally output plus the index
        /// (outputs 44-51, or 54-57 on a decoder).
        /// </summary>
        public Result SetTallyState(int index, bool enabled)
        {
            GetTallyLines(out uint outputOffset, out int outputCount, out _, out _);
            if (index < 0 || index >= outputCount)
            {
                return new Result(ResultValue.InvalidParameters, nameof(SetTallyState), $"Tally output {index} does not exist");
            }
            uint line = outputOffset + (uint)index;
            try
            {
                File.WriteAllText(Path.Combine(GpioFolder, "gpio" + line, "value"), enabled ? "1" : "0");
            }
            catch (IOException ex)
            {
                Log.Error($"[Device/SetTallyState] GPIO {line} could not be set", ex);
                return new Result(ResultValue.OperationFailed, nameof(SetTallyState), ex.Message);
            }
            lock (syncInformation)
            {
                information.GPIOState[line] = enabled;
            }
            DispatchInfoChanged();
            return new Result(ResultValue.Success, nameof(SetTallyState));
        }

        /// <summary>
        /// Reads the tally GPIO lines every 100 ms and tells the clients when one changed; a line
        /// the board does not export is left out. In live mode each tally input is sent to the
        /// output of the same index on the paired unit when it changes, all of them when live mode starts,
        /// in the order they were read.
        /// </summary>
        public void StartTallyMonitorThread()
        {
            new Thread(() =>
            {
                GetTallyLines(out uint outputOffset, out int outputCount, out uint inputOffset, out int inputCount);
                var lines = Enumerable.Range((int)inputOffset, inputCount).Concat(Enumerable.Range((int)outputOffset, outputCount)).Select(l => (uint)l).ToList();
                bool wasLive = false;
                // The states go to the paired unit one after the other, so a later state never arrives first.
                Task sending = Task.CompletedTask;
                while (!disposed)
                {
                    bool changed = false;
                    TallySettings tally = settings.TallySettings;
                    foreach (uint line in lines)
                    {
                        string valueFile = Path.Combine(GpioFolder, "gpio" + line, "value");
                        if (!File.Exists(valueFile))
                        {
                            continue;
                        }
                        bool state = File.ReadAllText(valueFile).Trim() == "1";
                        bool lineChanged;
                        lock (syncInformation)
                        {
                            lineChanged = !information.GPIOState.TryGetValue(line, out bool known) || known != state;
                            information.GPIOState[line] = state;
                        }
                        changed |= lineChanged;
                        if (tally.IsLiveEnabled && (lineChanged || !wasLive) && line < inputOffset + inputCount && line >= inputOffset)
                        {
                            int index = (int)(line - inputOffset);
                            sending = sending.ContinueWith(_ => WebHelper.Instance.SetTallyState(tally.RemoteAddress, index, state, tally.Token)).Unwrap();
                        }
                    }
                    wasLive = tally.IsLiveEnabled;
                    if (changed)
                    {
                        DispatchInfoChanged();
                    }
                    Thread.Sleep(100);
                }
            })
            { Name = "Device/Tally", IsBackground = true }.Start();
        }

        /// <summary>The decoder has 8 tally inputs from line 46 and 4 outputs from line 54; the others 4 inputs from 40 and 8 outputs from 44.</summary>
        void GetTallyLines(out uint outputOffset, out int outputCount, out uint inputOffset, out int inputCount)
        {
            bool isDecoder = (SubSystemID)information.SubsystemID == SubSystemID.MonarchEdgeDecoder;
            inputOffset = isDecoder ? 46u : 40u;
            inputCount = isDecoder ? 8 : 4;
            outputOffset = isDecoder ? 54u : 44u;
            outputCount = isDecoder ? 4 : 8;
        }

        /// <summary>The front panel shows the logo and the persistent information again.</summary>
        public Result UpdateLogoInformation()
        {
            lcdController?.RefreshScreen();
            return new Result(ResultValue.Success, nameof(UpdateLogoInformation));
        }

        #region IUnitNetwork

        /// <summary>
        /// LAN 1 and LAN 2 are the first and second wired interfaces by name (eth0, eth1...), Local is
        /// the loopback.
        /// </summary>
        public Dictionary<NetworkInterfaceId, string> GetNetworkInterfaceId()
        {
            var interfaceNames = new Dictionary<NetworkInterfaceId, string>();
            var ethernet = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                .Select(n => n.Name).OrderBy(n => n, StringComparer.Ordinal).ToList();
            if (ethernet.Count > 0)
            {
                interfaceNames[NetworkInterfaceId.Lan1] = ethernet[0];
            }
            if (ethernet.Count > 1)
            {
                interfaceNames[NetworkInterfaceId.Lan2] = ethernet[1];
            }
            var loopback = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
            if (loopback != null)
            {
                interfaceNames[NetworkInterfaceId.Local] = loopback.Name;
            }
            return interfaceNames;
        }

        /// <summary>The first IPv4 address of the interface, or an empty string when it has none.</summary>
        public string GetUnitAddress(NetworkInterfaceId interfaceId)
        {
            if (!GetNetworkInterfaceId().TryGetValue(interfaceId, out string name))
            {
                return string.Empty;
            }
            var networkInterface = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.Name == name);
            return networkInterface?.GetIPProperties().UnicastAddresses
                .Select(a => a.Address).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? string.Empty;
        }

        /// <summary>The name the DNS gives the interface's address, or the address itself when it has none.</summary>
        public string GetFullyQualifiedDomainName(NetworkInterfaceId interfaceId)
        {
            string address = GetUnitAddress(interfaceId);
            if (string.IsNullOrEmpty(address))
            {
                return string.Empty;
            }
            try
            {
                return Dns.GetHostEntry(address).HostName;
            }
            catch (SocketException)
            {
                return address;
            }
        }

        #endregion
    }
}
