/*
 * Keeps a tally page in step with the device. Twelve GPIO flags mirror the hardware reports that
 * the information observer pushes. Remote address, token, live flag and callback address mirror
 * the tally settings that the settings observer pushes. Changes to the four output flags and to
 * the tally mode are forwarded to the tally service. The async register, unregister and live-mode
 * methods call the service, update local state only on success, and then push a snapshot of that
 * state back as the reference settings. While one of them runs, incoming settings notifications
 * are ignored so they cannot overwrite the fields mid-call.
 */
using System;
using System.Threading.Tasks;
using CommandCenter.Data;
using CommandCenter.Services;
using Microsoft.Extensions.Logging;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public class DecoderTallyViewModel : BaseViewModel, IDecoderTallyViewModel
    {
        /// <summary>
        /// Eight inputs followed by four outputs, so gpioStates holds the inputs at indexes 0 to 7
        /// and the outputs at 8 to 11.
        /// </summary>
        private const int NumberOfTallys = 12;
        private readonly ITallyService tallyService;
        private readonly IDeviceService deviceService;
        private readonly IInformationObserver informationObserver;
        private readonly ILogger<DecoderTallyViewModel> logger;
        /// <summary>
        /// isLiveEnabled and selectedTallyMode are kept in agreement: every path in this class that
        /// changes one also sets the other.
        /// </summary>
        private bool isLiveEnabled;
        /// <summary>
        /// Passed to the tally service with every call. It is replaced only after a successful
        /// registration, cleared after a successful unregistration, and otherwise loaded from the
        /// settings.
        /// </summary>
        private string token;
        private string remoteAddress = string.Empty;
        private string callbackAddress = string.Empty;
        private TallyMode selectedTallyMode = TallyMode.Test;
        /// <summary>
        /// Set for the duration of the four async service methods; UpdateTallyState returns early
        /// while it is true.
        /// </summary>
        private bool isProcessing;
        private bool[] gpioStates = new bool[NumberOfTallys];

        public DecoderTallyViewModel(
            ISettingsObserver settingsObserver,
            ITallyService tallyService,
            IDeviceService deviceService,
            IInformationObserver informationObserver,
            ILogger<DecoderTallyViewModel> logger)
            : base(settingsObserver)
        {
            this.tallyService = tallyService;
            this.deviceService = deviceService;
            this.informationObserver = informationObserver;
            this.logger = logger;

            // The handlers are attached before the initial pull below so that later changes are
            // caught; Dispose detaches the same two.
            this.informationObserver.GpioInformationChanged += UpdateGPIOState;
            this.SettingsObserver.TallySettingsChanged += UpdateTallyState;

            // Seeds state from the current values instead of waiting for the first event.
            // UpdateTallyState also assigns IsLiveEnabled, which switches the mode to Live and
            // calls the tally service when the stored flag is true.
            UpdateGPIOState(this.informationObserver.GpioInformation);
            UpdateTallyState(this.SettingsObserver.TallySetting);
            // An empty stored callback address is replaced by the https scheme followed by the
            // IPv4 address of the first Ethernet interface. Either branch overrides the value
            // UpdateTallyState just copied.
            if (this.SettingsObserver.TallySetting.CallbackAddress == string.Empty)
            {
                this.CallbackAddress = "https://" + this.informationObserver.Information.EthernetInterface1.Ipv4Address;
            }
            else
            {
                this.CallbackAddress = this.SettingsObserver.TallySetting.CallbackAddress;
            }
        }

        /// <summary>
        /// The input flags only cache and notify; unlike the outputs, they never call the tally
        /// service.
        /// </summary>
        public bool Input1Enabled
        {
            get => gpioStates[0];
            set => SetValue(ref gpioStates[0], value);
        }

        public bool Input2Enabled
        {
            get => gpioStates[1];
            set => SetValue(ref gpioStates[1], value);
        }

        public bool Input3Enabled
        {
            get => gpioStates[2];
            set => SetValue(ref gpioStates[2], value);
        }

        public bool Input4Enabled
        {
            get => gpioStates[3];
            set => SetValue(ref gpioStates[3], value);
        }

        public bool Input5Enabled
        {
            get => gpioStates[4];
            set => SetValue(ref gpioStates[4], value);
        }

        public bool Input6Enabled
        {
            get => gpioStates[5];
            set => SetValue(ref gpioStates[5], value);
        }

        public bool Input7Enabled
        {
            get => gpioStates[6];
            set => SetValue(ref gpioStates[6], value);
        }

        public bool Input8Enabled
        {
            get => gpioStates[7];
            set => SetValue(ref gpioStates[7], value);
        }

        /// <summary>
        /// Each output setter forwards to the tally service with a zero-based output index, and
        /// only when SetValue returns true. Output1 maps to index 0 and Output4 to index 3.
        /// </summary>
        public bool Output1Enabled
        {
            get => gpioStates[8];
            set
            {
                if (SetValue(ref gpioStates[8], value))
                {
                    tallyService.SetState(0, value);
                }
            }
        }

        public bool Output2Enabled
        {
            get => gpioStates[9];
            set
            {
                if (SetValue(ref gpioStates[9], value))
                {
                    tallyService.SetState(1, value);
                }
            }
        }

        public bool Output3Enabled
        {
            get => gpioStates[10];
            set
            {
                if (SetValue(ref gpioStates[10], value))
                {
                    tallyService.SetState(2, value);
                }
            }
        }

        public bool Output4Enabled
        {
            get => gpioStates[11];
            set
            {
                if (SetValue(ref gpioStates[11], value))
                {
                    tallyService.SetState(3, value);
                }
            }
        }

        /// <summary>
        /// Reads the stored settings, not this view model's fields. It is true only when tally is
        /// enabled and both the remote and the callback address start with the https scheme prefix.
        /// Within this class its change notification is raised only by UpdateTallyState.
        /// </summary>
        public bool IsPaired => SettingsObserver.TallySetting.IsEnabled &&
                                SettingsObserver.TallySetting.RemoteAddress.StartsWith("https://") &&
                                SettingsObserver.TallySetting.CallbackAddress.StartsWith("https://");

        public bool IsLiveEnabled
        {
            get => isLiveEnabled;
            set
            {
                // The mode change goes through SelectedTallyMode, which calls the tally service;
                // that setter then writes isLiveEnabled again with the same value.
                if (SetValue(ref isLiveEnabled, value))
                {
                    if (value)
                    {
                        this.SelectedTallyMode = TallyMode.Live;
                    }
                    else
                    {
                        this.SelectedTallyMode = TallyMode.Test;
                    }
                }
            }
        }

        public string RemoteAddress
        {
            get => remoteAddress;
            set => SetValue(ref remoteAddress, value);
        }

        public string CallbackAddress
        {
            get => callbackAddress;
            set => SetValue(ref callbackAddress, value);
        }

        public TallyMode SelectedTallyMode
        {
            get => selectedTallyMode;
            set
            {
                // Assigning the current value does nothing. Otherwise the service is told to
                // enable or disable live mode with the current remote address and token. The field
                // and isLiveEnabled are then updated, and only SelectedTallyMode is announced.
                if (selectedTallyMode != value)
                {
                    if (value == TallyMode.Live)
                    {
                        tallyService.EnableLiveMode(remoteAddress, token);
                    }
                    else
                    {
                        tallyService.DisableLiveMode(remoteAddress, token);
                    }

                    selectedTallyMode = value;
                    isLiveEnabled = selectedTallyMode == TallyMode.Live;
                    OnPropertyChanged(nameof(SelectedTallyMode));
                }
            }
        }

        public async Task<Result> EnableLiveMode()
        {
            // While isProcessing is true, UpdateTallyState ignores settings notifications.
            isProcessing = true;
            var result = await tallyService.EnableLiveMode(remoteAddress, token);
            if (result.IsSuccess)
            {
                // Fields are written directly, bypassing the property setters, so no second
                // service call is made and no change notification is raised for IsLiveEnabled or
                // SelectedTallyMode.
                selectedTallyMode = TallyMode.Live;
                isLiveEnabled = selectedTallyMode == TallyMode.Live;
                var settings = GetCurrentSettings();
                logger.LogDebug("EnableLiveMode successful " + settings);
                // The snapshot is pushed as the reference settings only on success. On failure,
                // local state is left unchanged and result.Value is logged.
                SettingsObserver.UpdateReferenceTallySettings(settings);
            }
            else
            {
                logger.LogDebug("EnableLiveMode failed " + result.Value.ToString());
            }

            isProcessing = false;
            return result;
        }

        public async Task<Result> DisableLiveMode()
        {
            isProcessing = true;
            var result = await tallyService.DisableLiveMode(remoteAddress, token);
            if (result.IsSuccess)
            {
                // Mirrors EnableLiveMode: on success the mode becomes Test and isLiveEnabled
                // becomes false.
                selectedTallyMode = TallyMode.Test;
                isLiveEnabled = selectedTallyMode == TallyMode.Live;
                var settings = GetCurrentSettings();
                logger.LogDebug("DisableLiveMode successful " + settings);
                SettingsObserver.UpdateReferenceTallySettings(settings);
            }
            else
            {
                logger.LogDebug("DisableLiveMode failed " + result.Value.ToString());
            }

            isProcessing = false;
            return result;
        }

        public async Task<Result> RegisterTally()
        {
            isProcessing = true;
            // The service generates a fresh token and Base64-encodes it, and the token is sent
            // with the remote and callback addresses. It replaces the stored token only on
            // success, so a failed attempt leaves the previous token in place.
            var newToken = tallyService.Base64Encode(tallyService.TokenGenerator());
            var result = await tallyService.RegisterTally(remoteAddress, newToken, callbackAddress);
            logger.LogDebug("Registering " + remoteAddress);
            if (result.IsSuccess)
            {
                token = newToken;
                var settings = GetCurrentSettings();
                logger.LogDebug("Registration successful " + settings);
                SettingsObserver.UpdateReferenceTallySettings(settings);
            }
            else
            {
                logger.LogDebug("Register failed " + result.Value.ToString());
            }

            isProcessing = false;
            return result;
        }

        public async Task<Result> UnregisterTally()
        {
            isProcessing = true;
            logger.LogDebug("Unregistering " + remoteAddress);
            var result = await tallyService.UnregisterTally(remoteAddress, token, callbackAddress);
            if (result.IsSuccess)
            {
                // Unregistration sends the current token; on success the token is cleared to an
                // empty string before the snapshot is pushed.
                token = string.Empty;
                var settings = GetCurrentSettings();
                logger.LogDebug("Unregistration successful " + settings);
                SettingsObserver.UpdateReferenceTallySettings(settings);
            }
            else
            {
                logger.LogDebug("Unregister failed " + result.Value.ToString());
            }

            isProcessing = false;
            return result;
        }

        /// <summary>
        /// Detaches the two handlers attached in the constructor so the observers no longer call
        /// into this instance.
        /// </summary>
        public override void Dispose()
        {
            this.informationObserver.GpioInformationChanged -= UpdateGPIOState;
            this.SettingsObserver.TallySettingsChanged -= UpdateTallyState;
        }

        private void UpdateGPIOState(System.Collections.Generic.Dictionary<uint, bool> tallyStates)
        {
            // An empty report is ignored. A non-empty one must contain every key from 46 to 57,
            // because the dictionary indexer throws for a missing key.
            if (tallyStates.Count == 0)
            {
                return;
            }

            // Keys 46 to 53 feed inputs 1 to 8, and keys 54 to 57 feed outputs 1 to 4. Assigning
            // through the output setters means a reported output that differs from the cached flag
            // is also sent to the tally service through SetState.
            this.Input1Enabled = tallyStates[46];
            this.Input2Enabled = tallyStates[47];
            this.Input3Enabled = tallyStates[48];
            this.Input4Enabled = tallyStates[49];
            this.Input5Enabled = tallyStates[50];
            this.Input6Enabled = tallyStates[51];
            this.Input7Enabled = tallyStates[52];
            this.Input8Enabled = tallyStates[53];
            this.Output1Enabled = tallyStates[54];
            this.Output2Enabled = tallyStates[55];
            this.Output3Enabled = tallyStates[56];
            this.Output4Enabled = tallyStates[57];
        }

        private void UpdateTallyState(TallySettings tallySettings)
        {
            // Skipped while an async service method is running, so a notification cannot overwrite
            // the token or mode that method is about to save.
            if (isProcessing)
            {
                return;
            }

            this.RemoteAddress = tallySettings.RemoteAddress;
            this.token = tallySettings.Token;
            // Goes through the IsLiveEnabled setter, so a flag that differs from the current one
            // changes the mode and calls the tally service.
            this.IsLiveEnabled = tallySettings.IsLiveEnabled;
            this.CallbackAddress = tallySettings.CallbackAddress;
            // The received settings are stored back as the reference. IsPaired is then
            // re-announced because it reads them.
            this.SettingsObserver.UpdateReferenceTallySettings(tallySettings);
            OnPropertyChanged(nameof(IsPaired));
        }

        private TallySettings GetCurrentSettings()
        {
            // A snapshot of the four locally held values; the async methods push it as the
            // reference settings after a successful service call.
            return new TallySettings
                {
                    IsLiveEnabled = isLiveEnabled,
                    RemoteAddress = remoteAddress,
                    Token = token,
                    CallbackAddress = callbackAddress,
                };
        }
    }
}
