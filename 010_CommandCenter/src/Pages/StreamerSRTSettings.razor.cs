/*
 * Code-behind for a Blazor settings page bound to an SRT streamer view model. Integer-backed
 * properties map UI choices onto the model's protocol, encryption and transcoding-input values.
 * Helpers read the model's InvalidProperties flags to produce a CSS class and a localized tooltip
 * for each field, using either the shared localizer or the page localizer. On initialization,
 * audio pair selection is reset, and rendering is skipped until both the model and its streamer
 * module exist.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using QUALETRO.Types;
using System.Security.Cryptography.X509Certificates;
using static System.Net.Mime.MediaTypeNames;

namespace CommandCenter.Pages
{
    public partial class StreamerSRTSettings : SettingsBaseView<StreamerSRTViewModel>, IDisposable
    {
        [Parameter] public bool ShowAudioPairSelection { get; set; }

        [Parameter] public bool ShowConnectionBonding { get; set; }

        [Inject] LocalizationService SharedLocalizer { get; set; }

        [Inject] private IStringLocalizer<StreamerSRT> localizer { get; set; }
        [Inject] private IPipelineService pipelineService { get; set; }

        /// <summary>
        /// True only when the selected protocol is Rendezvous.
        /// </summary>
        bool BondingDisabled { get => DerivedViewModel.ProtocolType.Equals(SrtProtocolType.Rendezvous); }

        /// <summary>
        /// The setter acts only on 1, 2 and 3, which select Listener, Caller and Rendezvous. Any
        /// other value leaves ProtocolType unchanged.
        /// </summary>
        int SrtProtocolInt
        {
            get => Convert.ToInt32(DerivedViewModel.ProtocolType);
            set
            {
                if (value == 1)
                {
                    DerivedViewModel.ProtocolType = SrtProtocolType.Listener;
                    // Only the Listener choice overwrites UnicastAddress with the selected
                    // interface's IPv4 address. Caller and Rendezvous keep whatever address was
                    // already set.
                    DerivedViewModel.UnicastAddress = DerivedViewModel.SelectedNetworkInterface.Ipv4Address;
                }
                if (value == 2)
                {
                    DerivedViewModel.ProtocolType = SrtProtocolType.Caller;
                }
                if (value == 3)
                {
                    DerivedViewModel.ProtocolType = SrtProtocolType.Rendezvous;
                }
            }
        }
        /// <summary>
        /// The setter accepts 0, 16, 24 and 32, matching no encryption or the AES key size in bytes
        /// (16 bytes = 128 bits, 24 = 192, 32 = 256). Any other value leaves Encryption unchanged.
        /// </summary>
        int EncryptionInt
        {
            get => (int)DerivedViewModel.Encryption;
            set
            {
                if (value == 0)
                {
                    DerivedViewModel.Encryption = AES.NoAES;
                }
                if (value == 16)
                {
                    DerivedViewModel.Encryption = AES.AES128;
                }
                if (value == 24)
                {
                    DerivedViewModel.Encryption = AES.AES192;
                }
                if (value == 32)
                {
                    DerivedViewModel.Encryption = AES.AES256;
                }
            }
        }
        /// <summary>
        /// Yields "is-invalid" when either the no-selected-pair flag or the too-many-pairs flag is
        /// set, and an empty string otherwise.
        /// </summary>
        string AudioInvalidClass => CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.NoSelectedPair, InvalidPropertyForStreamers.TooManyAudioPairs });
        private string credentialPassphrase = string.Empty;

        /// <summary>
        /// The getter searches linearly for the selected input and falls back to 0 when it is not
        /// found or the list is empty. The setter indexes the list directly with the given value.
        /// </summary>
        int TranscodingSourceIndex
        {
            get
            {
                for (int idx = 0; idx < DerivedViewModel.TranscodingInputs.Count; idx++)
                {
                    if (DerivedViewModel.TranscodingInputs[idx] == DerivedViewModel.SelectedTranscodingInput)
                    {
                        return idx;
                    }
                }
                return 0;
            }
            set
            {
                DerivedViewModel.SelectedTranscodingInput = DerivedViewModel.TranscodingInputs[value];
            }
        }
        /// <summary>
        /// Counts interfaces whose ID text contains "Lan" and whose IPv4 address is not empty. It
        /// returns true only for exactly two, so three such interfaces give false.
        /// </summary>
        bool HaveTwoLans()
        {
            int count = 0;
            foreach (var iface in DerivedViewModel.SelectedNetworkInterface.AvailableInterfaces)
            {
                if (iface.InterfaceID.ToString().Contains("Lan") && iface.Ipv4Address != string.Empty)
                {
                    count += 1;
                }
            }
            return count == 2;
        }

        /// <summary>
        /// Returns an empty string when no base stream settings are found for the module.
        /// </summary>
        string FriendlyName(IModule streamer)
        {
            string friendlyName = string.Empty;
            var baseStreamSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings(streamer);
            if (baseStreamSettings != null)
            {
                friendlyName = baseStreamSettings.FriendlyName;
            }

            return friendlyName;
        }

        /// <summary>
        /// Returns the localized "PassphraseExist" text only when credentials exist, encryption is
        /// enabled and no passphrase has been typed. In every other case it returns an empty
        /// string.
        /// </summary>
        string SetPassphraseHolder()
        {
            string resultString = string.Empty;
            if (DerivedViewModel.CredentialsExist && DerivedViewModel.Encryption != AES.NoAES && String.IsNullOrEmpty(DerivedViewModel.Passphrase))
            {
                resultString = localizer["PassphraseExist"];
            }
            return resultString;
        }

        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel != null)
            {
                EncryptionInt = (int)DerivedViewModel.Encryption;
                // Runs before the base initialization, using the model's own PCM and analog flags.
                ResetAudioPairsSelection(DerivedViewModel.IsAudioPCM, DerivedViewModel.AnalogAudioEnabled);
            }
            await base.OnInitializedAsync();
        }

        protected override bool ShouldRender()
        {
            // Suppresses rendering while either the view model or its streamer module is null.
            return DerivedViewModel != null && DerivedViewModel.StreamerModule != null;
        }

        /// <summary>
        /// InvalidProperties is tested with HasFlag, so several problems can be flagged at once.
        /// This overload reports only the single property passed in.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck, string invalidClass, string validClass)
        {
            if (!DerivedViewModel.InvalidProperties.HasFlag(propertyToCheck))
            {
                return validClass;
            }
            return invalidClass;
        }

        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            string tooltip = string.Empty;
            if (DerivedViewModel.InvalidProperties.HasFlag(propertyToCheck))
            {
                if (isShared)
                {
                    tooltip = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    tooltip = localizer[propertyToCheck.ToString()];
                }
            }
            return tooltip;
        }

        /// <summary>
        /// Returns "is-invalid" as soon as any listed flag is set, and an empty string if none are.
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            string invalidClass = string.Empty;
            foreach (var property in propertyToCheckList)
            {
                if (DerivedViewModel.InvalidProperties.HasFlag(property))
                {
                    invalidClass = "is-invalid";
                    break;
                }
            }
            return invalidClass;
        }


        /// <summary>
        /// Returns the message for the first flagged property in list order, so only one tooltip
        /// shows even when several flags are set.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            string tooltip = string.Empty;
            foreach (var property in propertyToCheckList)
            {
                if (DerivedViewModel.InvalidProperties.HasFlag(property))
                {
                    if (isShared)
                    {
                        if (property == InvalidPropertyForStreamers.BasePort_OutOfRange)
                        {
                            // The out-of-range base port message is formatted with the model's
                            // minimum and maximum streaming ports, so the user sees the allowed
                            // range.
                            tooltip = SharedLocalizer.GetLocalizedHtmlString(property.ToString(), DerivedViewModel.MinStreamingBasePort, DerivedViewModel.MaxStreamingBasePort);
                            break;
                        }
                        tooltip = SharedLocalizer.GetLocalizedHtmlString(property.ToString());
                    }
                    else
                    {
                        tooltip = localizer[property.ToString()];
                    }
                    break;
                }
            }
            return tooltip;
        }


        /// <summary>
        /// Does nothing unless analog audio or PCM is enabled. Otherwise it resets the custom PIDs,
        /// then selects the first pair and clears the rest.
        /// </summary>
        void ResetAudioPairsSelection(bool isAudioPCM, bool isAnalogAudioEnabled)
        {
            if (DerivedViewModel != null && (isAnalogAudioEnabled || isAudioPCM))
            {
                // 5.1 support needs more than eight PCM pairs. For example, a PCMPairCount of 8
                // gives false and 9 gives true.
                bool isPCM51Supported = DerivedViewModel.PCMPairCount > 8;

                DerivedViewModel.StreamerModule.Settings.CustomPids.ResetCustomPids(isAnalogAudioEnabled, isAudioPCM, isPCM51Supported);

                DerivedViewModel.FirstAudioPairSelected = true;
                DerivedViewModel.SecondAudioPairSelected = false;
                DerivedViewModel.ThirdAudioPairSelected = false;
                DerivedViewModel.FourthAudioPairSelected = false;
                // The fifth pair is preselected only for PCM audio with 5.1 support, alongside the
                // first pair.
                DerivedViewModel.FifthAudioPairSelected = isPCM51Supported && isAudioPCM;
                DerivedViewModel.SixthAudioPairSelected = false;
                DerivedViewModel.SeventhAudioPairSelected = false;
                DerivedViewModel.EightAudioPairSelected = false;
            }
        }

    }
}
