using CommandCenter.Services;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Utilities.Internal.Shared;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Represents NetClientSRTViewModel: A Client ViewModel for streaming NetClientSRT.
    /// </summary>
    /// <seealso cref="CommandCenter.ViewModels.StreamerBaseViewModel{QUALETRO.Types.SRTSettings}" />
    /// <seealso cref="CommandCenter.ViewModels.Interfaces.INetClientSRTViewModel" />
    public class NetClientSRTViewModel : StreamerBaseViewModel<SRTSettings>, INetClientSRTViewModel
    {
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;

        private string passphrase;
        private bool areCredentialsDirty;
        private bool credentialsExist;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetClientSRTViewModel" /> class.
        /// </summary>
        /// <param name="pipelineService">The pipeline service.</param>
        /// <param name="informationObserver">The information observer.</param>
        /// <param name="settingsObserver">The settings observer.</param>
        public NetClientSRTViewModel(
            IPipelineService pipelineService,
            IInformationObserver informationObserver,
            ISettingsObserver settingsObserver) : base(pipelineService, informationObserver, settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;

            // Three subscriptions: module changes, credential updates and stream information. Each
            // is removed in Dispose.
            this.pipelineService.ModuleChanged += StreamerChanged;
            this.pipelineService.SrtCredentialsChanged += UpdateCredentials;
            this.informationObserver.StreamInformationChanged += UpdateInformation;
        }

        /// <summary>
        /// Gets or sets the streamer.
        /// </summary>
        /// <value>
        /// The streamer.
        /// </value>
        public Streamer<SRTSettings> StreamerModule
        {
            get => this.streamerModule;
            set
            {
                if (this.UpdateStreamerModule(value))
                {
                    // A listener binds to the selected interface's IPv4 address; if no interface
                    // is selected, the address becomes null.
                    if (this.streamerModule.Settings.SrtMode == SrtProtocolType.Listener)
                        this.UnicastAddress = this.SelectedNetworkInterface?.Ipv4Address.ToString();
                    // Encryption controls are restored from the new module before the credential
                    // state and validation depend on them.
                    this.UpdatePassphraseControls();

                    // CredentialsExist must be set before validation, because an empty passphrase
                    // is accepted only when credentials already exist.
                    this.CredentialsExist = this.IsCredentialSet();
                    this.UpdateHasInvalidSettings();

                }
            }
        }

        /// <summary>
        /// Gets the minimum latency.
        /// </summary>
        /// <value>
        /// The minimum latency.
        /// </value>
        public int MinLatency { get => 20; }

        /// <summary>
        /// Gets the maximum latency.
        /// </summary>
        /// <value>
        /// The maximum latency.
        /// </value>
        public int MaxLatency { get => 999; }

        /// <summary>
        /// Gets the minimum passphrase.
        /// </summary>
        /// <value>
        /// The minimum passphrase.
        /// </value>
        public int MinPassphrase { get => 10; }

        /// <summary>
        /// Gets the maximum passphrase.
        /// </summary>
        /// <value>
        /// The maximum passphrase.
        /// </value>
        public int MaxPassphrase { get => 80; }

        /// <summary>
        /// Gets the maximum length of the SRT stream identifier.
        /// </summary>
        /// <value>
        /// The maximum length of the SRT stream identifier.
        /// </value>
        public int MaxStreamIDLength { get => 512; }

        /// <summary>
        /// Gets or sets the type of the protocol.
        /// </summary>
        /// <value>
        /// The type of the protocol.
        /// </value>
        public SrtProtocolType ProtocolType
        {
            get => this.streamerModule.Settings.SrtMode;
            set
            {
                if (this.streamerModule.Settings.SrtMode != value)
                {
                    this.streamerModule.Settings.SrtMode = value;
                    if (this.streamerModule.Settings.SrtMode == SrtProtocolType.Listener)
                    {
                        // Unlike the module setter, this dereferences SelectedNetworkInterface
                        // without a null check.
                        this.streamerModule.Settings.UnicastAddress = this.SelectedNetworkInterface.Ipv4Address;
                        this.OnPropertyChanged(nameof(this.ProtocolType));
                        this.UpdateHasInvalidSettings();
                        this.pipelineService.StreamerInformationChanged(this.StreamerModule);
                    }
                    else
                    {
                        this.OnPropertyChanged(nameof(this.ProtocolType));
                        this.UpdateHasInvalidSettings();
                        this.pipelineService.StreamerInformationChanged(this.StreamerModule);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the unicast address.
        /// </summary>
        /// <value>
        /// The unicast address.
        /// </value>
        public string UnicastAddress
        {
            get => this.streamerModule.Settings.UnicastAddress;
            set
            {
                if (this.streamerModule.Settings.UnicastAddress != value)
                {
                    this.streamerModule.Settings.UnicastAddress = value;
                    this.OnPropertyChanged(nameof(this.UnicastAddress));
                    this.UpdateHasInvalidSettings();
                    this.pipelineService.StreamerInformationChanged(this.StreamerModule);
                }
            }
        }

        /// <summary>
        /// Gets or sets the latency.
        /// </summary>
        /// <value>
        /// The latency.
        /// </value>
        public int Latency
        {
            get => this.streamerModule.Settings.Latency;
            set
            {
                if (this.streamerModule.Settings.Latency != value)
                {
                    this.streamerModule.Settings.Latency = value;
                    this.OnPropertyChanged(nameof(this.Latency));
                    this.UpdateHasInvalidSettings();
                    this.pipelineService.StreamerInformationChanged(this.StreamerModule);
                }
            }
        }

        /// <summary>
        /// Gets or sets the passphrase key.
        /// </summary>
        /// <value>
        /// The passphrase key.
        /// </value>
        public string PassphraseKey { get; set; }

        /// <summary>
        /// Gets or sets the passphrase.
        /// </summary>
        /// <value>
        /// The passphrase.
        /// </value>
        public string Passphrase
        {
            get => this.streamerModule.Settings.Passphrase;
            set
            {
                if (this.streamerModule.Settings.Passphrase != value)
                {
                    this.streamerModule.Settings.Passphrase = value;
                    // Change notification is raised only for a non-empty passphrase; clearing it
                    // still updates settings and the pipeline.
                    if (!string.IsNullOrEmpty(value))
                    {
                        this.OnPropertyChanged(nameof(this.Passphrase));
                    }
                    // The pipeline keys credentials by module ID, with the base port sent as the
                    // user name.
                    this.pipelineService.UpdateSrtCredentials(StreamerModule!.ModuleID.ToString(), new Credentials { UserName = this.BasePort.ToString(), Password = this.streamerModule.Settings.Passphrase });
                    this.UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable encryption].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable encryption]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableEncryption
        {
            get => this.streamerModule.Settings.Encryption != AES.NoAES;
            set
            {
                if (value)
                {
                    // Turning encryption on always selects AES128, whatever key length was stored
                    // before.
                    this.streamerModule.Settings.Encryption = AES.AES128;
                    this.OnPropertyChanged(nameof(this.EnableEncryption));
                    this.UpdateHasInvalidSettings();
                }
                else
                {
                    this.streamerModule.Settings.Encryption = AES.NoAES;
                    // Turning encryption off sends null credentials for this module, so the
                    // pipeline drops them.
                    this.pipelineService.UpdateSrtCredentials(this.streamerModule!.ModuleID.ToString(), null);
                    this.OnPropertyChanged(nameof(this.EnableEncryption));
                    this.UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [are credentials dirty].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [are credentials dirty]; otherwise, <c>false</c>.
        /// </value>
        public bool AreCredentialsDirty
        {
            get => this.areCredentialsDirty;
            set => this.SetValue(ref this.areCredentialsDirty, value);
        }

        /// <inheritdoc />
        public IModule Module => this.streamerModule;

        /// <inheritdoc />
        public string PortName
        {
            get { return this.FriendlyName; }
            set { }
        }

        /// <inheritdoc />
        public int PortIndex => throw new NotImplementedException();

        /// <inheritdoc />
        public bool IsSignalPresent
        {
            get => true;
            set { }
        }

        /// <inheritdoc />
        public bool IsAudioFrequencyFullyCompatible => true;

        /// <summary>
        /// Gets or sets a value indicating whether this instance has credentials.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has credentials; otherwise, <c>false</c>.
        /// </value>
        public bool CredentialsExist
        {
            get => this.credentialsExist;
            set => this.SetValue(ref this.credentialsExist, value);
        }

        /// <summary>
        /// Gets or sets the SRT stream identifier.
        /// </summary>
        /// <value>
        /// The SRT stream identifier.
        /// </value>
        public string SRTStreamID
        {
            // With no equality check, every assignment raises change notification and reruns
            // validation, and the pipeline is not notified.
            get => this.streamerModule.Settings.SrtStreamID;
            set
            {
                this.streamerModule.Settings.SrtStreamID = value;
                this.OnPropertyChanged(nameof(this.SRTStreamID));
                this.UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the connection bonding is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if connection bonding enabled; otherwise, <c>false</c>.
        /// </value>
        public bool ConnectionBondingEnabled
        {
            get => this.streamerModule.Settings.ConnectionBondingEnabled;
            set
            {
                // Every assignment notifies the pipeline and revalidates, even when the value is
                // unchanged.
                this.streamerModule.Settings.ConnectionBondingEnabled = value;
                this.pipelineService.StreamerInformationChanged(this.StreamerModule);
                this.OnPropertyChanged(nameof(this.ConnectionBondingEnabled));
                this.UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public override void Dispose()
        {
            this.pipelineService.ModuleChanged -= this.StreamerChanged;
            this.pipelineService.SrtCredentialsChanged -= this.UpdateCredentials;
            this.informationObserver.StreamInformationChanged -= this.UpdateInformation;
            base.Dispose();
        }

        /// <inheritdoc />
        public override void PropagateStreamingNetworkInterfaceChange()
        {
            // Update the UnicastAddress when the network interface changes.
            var networkInterface = this.StreamerModule.Settings.NetworkInterface;
            // With no interface selected, the address falls back to loopback. Otherwise the
            // interface number indexes the Ethernet information, and a missing entry gives a null
            // address.
            this.StreamerModule.Settings.UnicastAddress = networkInterface == NetworkInterfaceId.Unknown
                ? "127.0.0.1"
                : this.informationObserver.EthernetInterfaceInformation[(uint)this.StreamerModule.Settings.NetworkInterface]?.Ipv4Address;
            this.pipelineService.StreamerInformationChanged(this.StreamerModule);
        }

        /// <inheritdoc />
        public override void RefreshHasInvalidSettings()
        {
            this.UpdateHasInvalidSettings();
        }

        /// <summary>
        /// Updates the has invalid settings.
        /// </summary>
        protected override void UpdateHasInvalidSettings()
        {
            // Mask for everything except AllInvalid.
            // NetClientSRTViewModel doesn't support AllInvalid so we need to turn it off.
            InvalidPropertyForStreamers invalidProperties = this.GetBaseInvalidProperties() & ~InvalidPropertyForStreamers.AllInvalid;

            SRTSettings settings = this.streamerModule.Settings;

            // Set or clear base port already used flag.
            if(this.IsBasePortAlreadyUsed(this.StreamerModule!.ModuleID, true))
            {
                invalidProperties |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }
            else
            {
                // Clearing the flag explicitly removes any stale state carried over from the base
                // flags.
                invalidProperties &= ~InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }

            byte[] foreignAddress = new byte[4];
            if (IPAddressStringHelper.IsDigitsOnly(settings.UnicastAddress))
            {
                if (!IPAddressStringHelper.TryGetIPAddressBytes(settings.UnicastAddress, foreignAddress) || IPAddressStringHelper.IsMulticastIPAddress(settings.UnicastAddress))
                    invalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
            }
            else
            {
                if (string.IsNullOrEmpty(settings.UnicastAddress))
                {

                    // Empty unicast addresses are allowed in Listener
                    if (this.ProtocolType != SrtProtocolType.Listener)
                        invalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
                else
                {
                    // Host names need at least one dot-separated label and a 2–63 character
                    // alphanumeric final label: "cam.local" passes, "localhost" fails.
                    string regex = "^([a-zA-Z0-9][-_a-zA-Z0-9]*[a-zA-Z0-9]\\.)+([a-zA-Z0-9]{2,63})$";

                    if (!Regex.IsMatch(settings.UnicastAddress ?? string.Empty, regex))
                        invalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
            }

            if(this.EnableEncryption)
            {
                if(!string.IsNullOrEmpty(this.Passphrase))
                {
                    // The valid length is 10 through 79, because the upper bound uses >=. For
                    // example, 80 characters is flagged.
                    if(this.Passphrase?.Length < this.MinPassphrase || this.Passphrase?.Length >= this.MaxPassphrase)
                    {
                        invalidProperties |= InvalidPropertyForStreamers.PassphraseRequired;
                    }
                }

                // An empty passphrase is accepted only when stored credentials exist; otherwise a
                // passphrase is required.
                if(this.CredentialsExist && string.IsNullOrEmpty(this.Passphrase))
                {
                    invalidProperties &= ~InvalidPropertyForStreamers.PassphraseRequired;
                }
                else if(!this.CredentialsExist && string.IsNullOrEmpty(this.Passphrase))
                {
                    invalidProperties |= InvalidPropertyForStreamers.PassphraseRequired;
                }
            }

            // Only the lower latency bound is checked here; MaxLatency is not enforced in this
            // method.
            if(this.Latency < this.MinLatency)
            {
                invalidProperties |= InvalidPropertyForStreamers.LowLatency;
            }

            // The stream ID length limit of 512 applies only in Caller mode.
            if(this.streamerModule.Settings.SrtMode == SrtProtocolType.Caller && this.streamerModule.Settings.SrtStreamID.Length > this.MaxStreamIDLength)
            {
                invalidProperties |= InvalidPropertyForStreamers.SRTStreamIDInvalid;
            }

            // Connection bonding is accepted only in Listener mode.
            if(this.ConnectionBondingEnabled && this.streamerModule.Settings.SrtMode != SrtProtocolType.Listener)
            {
                invalidProperties |= InvalidPropertyForStreamers.InvalidProtocolConnectionBondingDecoder;
            }

            this.InvalidProperties = invalidProperties;
            this.UpdateHasInvalidSettings(this.InvalidProperties > InvalidPropertyForStreamers.None);
        }

        private void UpdateInformation(Dictionary<Guid, StreamInformation> streamerInfos)
        {
            if (this.streamerModule == null)
                return;

            // On the receiving side, we need to serch by friendly name to find what stream this streamer represents.
            // The send side now stores the original streamer ID in the stream info as the friendly name.
            if (this.streamerModule.In is not null)
            {
                // On the receiving side the stream is matched by FriendlyName, which holds this
                // module's ID. If nothing matches, the default entry has a null Value, so the
                // result is false.
                var info = streamerInfos.FirstOrDefault((c) => c.Value.FriendlyName != null && c.Value.FriendlyName.Equals(this.Module.ModuleID.ToString()));
                // Credentials count as existing only when no passphrase key was received from the
                // pipeline.
                this.CredentialsExist = (info.Value?.AreCredentialsSet ?? false) && string.IsNullOrEmpty(this.PassphraseKey);
            }
            else
            {
                if (streamerInfos.TryGetValue(this.streamerModule.ModuleID, out var info))
                {
                    this.CredentialsExist = info.AreCredentialsSet;
                }
            }
            // Revalidate, because the passphrase requirement depends on CredentialsExist.
            this.RefreshHasInvalidSettings();
        }

        private void UpdateCredentials()
        {
            if (this.streamerModule == null)
                return;
            foreach (var credential in this.pipelineService.SrtCredentials)
            {
                if (this.StreamerModule!.ModuleID.ToString().Equals(credential.Key))
                {
                    this.PassphraseKey = credential.Value?.UserName ?? string.Empty;
                    // This writes the private field, not Settings.Passphrase, so the Passphrase
                    // property does not change.
                    this.passphrase = credential.Value?.Password ?? string.Empty;
                    break;
                }
            }
        }

        /// <summary>
        /// This returns false both when the module has no entry and when its entry is null.
        /// </summary>
        private bool IsCredentialSet()
        {
            bool areCredSet = false;
            if (this.informationObserver.StreamInformation.ContainsKey(this.streamerModule.ModuleID))
            {
                var info = this.informationObserver.StreamInformation.GetValueOrDefault(this.streamerModule.ModuleID);
                if (info != null)
                {
                    areCredSet = info.AreCredentialsSet;
                }
            }
            return areCredSet;
        }

        private void UpdatePassphraseControls()
        {
            bool hasCredentials = true;
            if (this.StreamerModule!.Settings.Encryption == AES.NoAES)
            {
                hasCredentials = false;
                this.InvalidProperties &= ~InvalidPropertyForStreamers.PassphraseRequired;
            }

            // Going through the property means the off case also clears this module's pipeline
            // credentials.
            this.EnableEncryption = hasCredentials;
        }
    }
}
