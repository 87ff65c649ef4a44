/*
 * Binds the RTMP streamer editor to the module's RTMPSettings. Each settings setter writes through
 * to the settings object, rebuilds the stream URL where it depends on the changed value, and
 * reruns validation. Credentials are kept in this view model's own fields, not in the settings.
 * They are sent to the pipeline service under the current PushLocation as a key, and read back
 * from it when RtmpCredentialsChanged fires. Stream information events update whether the unit
 * already holds credentials and whether other RTMP streams share the push address. Dispose must
 * run to detach the three event handlers attached in the constructor.
 */
using Microsoft.AspNetCore.Components;
using QUALETRO;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using CommandCenter.Services;
using QUALETRO.Types;
using System;
using QUALETRO.Types.Extensions;
using static CommandCenter.ViewModels.StreamerSRTViewModel;

namespace CommandCenter.ViewModels
{
    public class StreamerRTMPViewModel : StreamerBaseViewModel<RTMPSettings>, IStreamerRTMPViewModel, IDisposable
    {
        /// <summary>
        /// Kept so that Dispose can detach its handlers from the same service and observer
        /// instances the constructor subscribed to.
        /// </summary>
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;

        /// <summary>
        /// True when authentication is on and at least one of user name or password is non-empty;
        /// it is recomputed only by the two credential setters.
        /// </summary>
        private bool areCredentialsDirty = false;
        /// <summary>
        /// Mirrors AreCredentialsSet from stream information; when true, validation no longer
        /// requires a user name or password to be typed.
        /// </summary>
        private bool credentialsExist = false;
        private bool multipleStreamsWithSamePushLocationExist = false;
        /// <summary>
        /// One-shot guard for UpdateStreamName; nothing in this class clears it once set.
        /// </summary>
        private bool streamNameProvided = false;
        /// <summary>
        /// Credential and URL values live only here, outside RTMPSettings, so they are not part of
        /// the module's settings.
        /// </summary>
        private string streamURL = string.Empty;
        private string userName = string.Empty;
        private string password = string.Empty;
        private string rtmpState = string.Empty;

        public StreamerRTMPViewModel(
            IPipelineService pipelineService,
            IInformationObserver informationObserver,
            ISettingsObserver settingsObserver
        ) : base(pipelineService, informationObserver, settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;

            // Each handler runs against whatever streamerModule is current; UpdateInformation and
            // UpdateCredentials return early while it is null.
            this.pipelineService.ModuleChanged += StreamerChanged;
            this.informationObserver.StreamInformationChanged += UpdateInformation;
            this.pipelineService.RtmpCredentialsChanged += UpdateCredentials;
        }
        
        /// <summary>
        /// Hides the base property. Derived state is refreshed only when UpdateStreamerModule
        /// reports that it accepted the value. Here the URL is built from
        /// SelectedNetworkInterface's IPv4 address, while the PathSuffix and PushLocation setters
        /// use UnitAddress.
        /// </summary>
        public new Streamer<RTMPSettings>? StreamerModule 
        {
            get => streamerModule;
            set
            {
                if(UpdateStreamerModule(value))
                {
                    StreamURL = streamerModule.Settings.GetStreamURL(SelectedNetworkInterface.Ipv4Address);
                    CredentialsExist = IsCredentialSet();
                    UpdateHasInvalidSettings();
                }
            }
        }     
        /// <summary>
        /// Validation uses a strict greater-than against these limits, so 256 characters pass and
        /// 257 are flagged.
        /// </summary>
        public int UsernameMaxLength => 256;
        public int PasswordMaxLength => 256;
        public int LocationMaxLength => 256;

        /// <summary>
        /// Both accessors assume a module with settings is loaded. A real change writes the
        /// setting, raises the notification, rebuilds StreamURL and revalidates, in that order, so
        /// validation sees the new suffix.
        /// </summary>
        public string PathSuffix
        {
            get => streamerModule!.Settings!.PathSuffix;
            set
            {
                if(streamerModule!.Settings!.PathSuffix != value)
                {
                    streamerModule!.Settings!.PathSuffix = value;
                    OnPropertyChanged(nameof(PathSuffix));
                    StreamURL = streamerModule!.Settings!.GetStreamURL(UnitAddress);
                    UpdateHasInvalidSettings();
                }
            }
        }

        public string RTMPState
        {
            get => rtmpState;
            set => SetValue(ref rtmpState, value);
        }

        /// <summary>
        /// Credentials are keyed by this value, so after a change, later credential updates and
        /// lookups use the new address as the key.
        /// </summary>
        public string PushLocation
        {
            get => streamerModule!.Settings!.PushLocation;
            set
            {
                if(streamerModule!.Settings!.PushLocation != value)
                {
                    streamerModule!.Settings!.PushLocation = value;
                    OnPropertyChanged(nameof(PushLocation));
                    StreamURL = streamerModule!.Settings!.GetStreamURL(UnitAddress);
                    UpdateHasInvalidSettings();
                }
            }
        }

        public string StreamURL
        {
            get => streamURL;
            set => SetValue(ref streamURL, value);
        }

        /// <summary>
        /// Runs only when SetValue reports a change. Example: with authentication on, user "a" and
        /// an empty password give AreCredentialsDirty true. Both values are then pushed to the
        /// pipeline service under PushLocation on every change, even while authentication is off.
        /// </summary>
        public string UserName
        {
            get => userName;
            set
            {
                if (SetValue(ref userName, value))
                {
                    AreCredentialsDirty = UseAuthentication && (userName.Equals(string.Empty) == false || password.Equals(string.Empty) == false);
                    pipelineService.UpdateRtmpCredentials(PushLocation, new Credentials() { UserName = userName, Password = password });
                    UpdateHasInvalidSettings();
                }
            }
        }

        public string Password
        {
            get => password;
            set
            {
                // Mirrors UserName: the same dirty-flag rule applies and the same pair of values
                // is sent, so either field changing sends both.
                if (SetValue(ref password, value))
                {
                    AreCredentialsDirty = UseAuthentication && (userName.Equals(string.Empty) == false || password.Equals(string.Empty) == false);
                    pipelineService.UpdateRtmpCredentials(PushLocation, new Credentials() { UserName = userName, Password = password });
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Turning authentication off sends null credentials for the current PushLocation. The
        /// local user name and password fields are kept. Turning it on sends nothing until a
        /// credential field changes.
        /// </summary>
        public bool UseAuthentication
        {
            get => streamerModule!.Settings!.UseAuthentication;
            set
            {
                if (streamerModule!.Settings!.UseAuthentication != value)
                {
                    streamerModule!.Settings!.UseAuthentication = value;
                    OnPropertyChanged(nameof(UseAuthentication));
                    UpdateHasInvalidSettings();

                    if (!value)
                    {
                        pipelineService.UpdateRtmpCredentials(PushLocation, null!);
                    }
                }
            }
        }

        /// <summary>
        /// Not recomputed when UseAuthentication toggles, so it can stay true after authentication
        /// is switched off.
        /// </summary>
        public bool AreCredentialsDirty
        {
            get => areCredentialsDirty;
            set => SetValue(ref areCredentialsDirty, value);
        }
        public bool CredentialsExist
        {
            get => credentialsExist;
            set => SetValue(ref credentialsExist, value);
        }

        public bool MultipleStreamsWithSamePushLocationExist
        {
            get => multipleStreamsWithSamePushLocationExist;
            set => SetValue(ref multipleStreamsWithSamePushLocationExist, value);
        }
        /// <summary>
        /// Behaves like a radio button: assigning false is ignored, and assigning true replaces
        /// AudioPairSelected with the single first pair. Only this property's notification is
        /// raised, so bindings for the other pair properties are not told that they changed.
        /// </summary>
        public bool FirstAudioPairSelected
        {
            get => streamerModule!.Settings!.AudioPairSelected!.IsFirstPairEnabled();
            set
            {
                if (value != streamerModule!.Settings!.AudioPairSelected!.IsFirstPairEnabled())
                {
                    if (value)
                    {
                        streamerModule!.Settings!.AudioPairSelected = AudioPair.First;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged(nameof(FirstAudioPairSelected));
                    }
                }
            }
        }
        /// <summary>
        /// Same radio-style pattern as the first pair, using AudioPair.Second and the matching
        /// extension check; the other pair properties below follow it too.
        /// </summary>
        public bool SecondAudioPairSelected
        {
            get => streamerModule!.Settings!.AudioPairSelected!.Is2ndPairEnabled();
            set
            {
                if (value != streamerModule!.Settings!.AudioPairSelected!.Is2ndPairEnabled())
                {
                    if (value)
                    {
                        streamerModule!.Settings!.AudioPairSelected = AudioPair.Second;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged(nameof(SecondAudioPairSelected));
                    }
                }
            }
        }
        public bool ThirdAudioPairSelected
        {
            get => streamerModule!.Settings!.AudioPairSelected!.Is3rdPairEnabled();
            set
            {
                if (value != streamerModule!.Settings!.AudioPairSelected!.Is3rdPairEnabled())
                {
                    if (value)
                    {
                        streamerModule!.Settings!.AudioPairSelected = AudioPair.Third;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged(nameof(ThirdAudioPairSelected));
                    }
                }
            }
        }
        public bool FourthAudioPairSelected
        {
            get => streamerModule!.Settings!.AudioPairSelected!.Is4thPairEnabled();
            set
            {
                if (value != streamerModule!.Settings!.AudioPairSelected!.Is4thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule!.Settings!.AudioPairSelected = AudioPair.Fourth;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged(nameof(FourthAudioPairSelected));
                    }                    
                }
            }
        }
        public bool FifthAudioPairSelected
        {
            get => streamerModule!.Settings!.AudioPairSelected!.Is5thPairEnabled();
            set
            {
                if (value != streamerModule!.Settings!.AudioPairSelected!.Is5thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule!.Settings!.AudioPairSelected = AudioPair.Fifth;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged(nameof(FifthAudioPairSelected));
                    }
                }
            }
        }
        public bool SixthAudioPairSelected
        {
            get => streamerModule!.Settings!.AudioPairSelected!.Is6thPairEnabled();
            set
            {
                if (value != streamerModule!.Settings!.AudioPairSelected!.Is6thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule!.Settings!.AudioPairSelected = AudioPair.Sixth;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged(nameof(SixthAudioPairSelected));
                    }
                }
            }
        }
        public bool SeventhAudioPairSelected
        {
            get => streamerModule!.Settings!.AudioPairSelected!.Is7thPairEnabled();
            set
            {
                if (value != streamerModule!.Settings!.AudioPairSelected!.Is7thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule!.Settings!.AudioPairSelected = AudioPair.Seventh;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged(nameof(SeventhAudioPairSelected));
                    }
                }
            }
        }
        /// <summary>
        /// Sets AudioPair.Eight; the property and enum member names are used as they stand.
        /// </summary>
        public bool EightAudioPairSelected
        {
            get => streamerModule!.Settings!.AudioPairSelected!.Is8thPairEnabled();
            set
            {
                if (value != streamerModule!.Settings!.AudioPairSelected!.Is8thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule!.Settings!.AudioPairSelected = AudioPair.Eight;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged(nameof(EightAudioPairSelected));
                    }
                }
            }
        }
        /// <summary>
        /// Goes through the setters, so each assignment pushes to the pipeline service. Password is
        /// cleared first, so the service briefly receives the old user name with an empty password,
        /// then both empty. AreCredentialsDirty ends false.
        /// </summary>
        public void ResetCredentials()
        {            
            Password = string.Empty;
            UserName = string.Empty;           
        }
        public override string GetDefaultFriendlyName()
        {
            return "RTMP, to " + PushLocation;
        }
        public void UpdateStreamName()
        {
            if (!streamNameProvided && !string.IsNullOrEmpty(PushLocation))
            {
                string pushURL = PushLocation;
                // Don't prepend the name with "rtmp://"
                string rtmpPrefix = "rtmp://";
                if(PushLocation.StartsWith(rtmpPrefix))
                {
                    pushURL = PushLocation.Substring(rtmpPrefix.Length);
                }
                FriendlyName = "RTMP, to " + pushURL;
                streamNameProvided = true;
            }
        }
        /// <summary>
        /// Detaches the same three handlers the constructor attached before base cleanup; without
        /// this the services keep a reference to this view model.
        /// </summary>
        public override void Dispose()
        {
            pipelineService.ModuleChanged -= StreamerChanged;           
            informationObserver.StreamInformationChanged -= UpdateInformation;            
            pipelineService.RtmpCredentialsChanged -= UpdateCredentials;
            base.Dispose();
        }
        /// <summary>
        /// Intentionally empty for RTMP: a network interface change does not rebuild StreamURL
        /// here.
        /// </summary>
        public override void PropagateStreamingNetworkInterfaceChange()
        {
        }
        public override void RefreshHasInvalidSettings()
        {
            UpdateHasInvalidSettings();
        }
        /// <summary>
        /// Starts from the base flags and adds RTMP checks. The port and path-suffix-in-use flags
        /// are set or cleared explicitly. The remaining flags are only added here, so whether they
        /// clear depends on what GetBaseInvalidProperties returns.
        /// </summary>
        protected override void UpdateHasInvalidSettings()
        {
            InvalidPropertyForStreamers invalidFlags = GetBaseInvalidProperties();
            RTMPSettings? settings = streamerModule!.Settings;
            // Check BasePort in use
            if (IsBasePortAlreadyUsed(StreamerModule!.ModuleID))
            {
                invalidFlags |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }
            else
            {
                invalidFlags &= ~InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }

            // A null suffix skips both the length check and the duplicate check. An over-long
            // suffix raises the flag named PathSuffixRTMP_InvalidChar.
            if (settings!.PathSuffix != null) 
            {
                // Check Path Suffix doesn't exceed max (URL limited to 255)
                if (settings!.PathSuffix.Length > PathSuffixRTMPMaxLength)
                {
                    invalidFlags |= InvalidPropertyForStreamers.PathSuffixRTMP_InvalidChar;
                }

                // Check Path Suffix combined with Push Location is already used 
                if (IsPathSuffixAlreadyUsed())
                {
                    invalidFlags |= InvalidPropertyForStreamers.PathSuffixPushLocation_AlreadyInUse;
                }
                else
                {
                    invalidFlags &= ~InvalidPropertyForStreamers.PathSuffixPushLocation_AlreadyInUse;
                }
            }

            // Check Push Location
            if (string.IsNullOrEmpty(settings!.PushLocation))
            {
                // An empty location is flagged as required. Only a non-empty one is checked
                // against the 256 limit, as invalid.
                invalidFlags |= InvalidPropertyForStreamers.RtmpPushLocationRequired;
            }
            else if (settings!.PushLocation!.Length > LocationMaxLength)
            {
                invalidFlags |= InvalidPropertyForStreamers.RtmpPushLocationInvalid;
            }

            // Check User Name
            if (UseAuthentication)
            {
                // The null-conditional yields null for a null string, and that comparison is
                // false, so null is never flagged as too long here.
                if (UserName?.Length > UsernameMaxLength)
                {
                    invalidFlags |= InvalidPropertyForStreamers.RtmpUserNameInvalid;
                }

                // Check Password
                if (Password?.Length > PasswordMaxLength)
                {
                    invalidFlags |= InvalidPropertyForStreamers.RtmpPasswordInvalid;
                }

                // Required-field checks apply only when the unit reports no stored credentials.
                // Example: authentication on, CredentialsExist false and an empty password flags
                // RtmpPasswordRequired.
                if (!CredentialsExist)
                {
                    if (string.IsNullOrEmpty(UserName))
                    {
                        invalidFlags |= InvalidPropertyForStreamers.RtmpUserNameRequired;
                    }

                    if (string.IsNullOrEmpty(Password))
                    {
                        invalidFlags |= InvalidPropertyForStreamers.RtmpPasswordRequired;
                    }
                }
            }
            
            // The pipeline service is notified before the new flags are stored, and only when they
            // differ, so revalidating unchanged settings sends nothing.
            if(invalidFlags != InvalidProperties)
            {
                pipelineService.StreamerInformationChanged(StreamerModule);
            }
            InvalidProperties = invalidFlags;
            // Passes the base class a boolean, true when any flag is set.
            UpdateHasInvalidSettings(InvalidProperties != 0);
        }
        /// <summary>
        /// Selects modules whose runtime type is a constructed Streamer&lt;&gt;. The cast to the
        /// RTMP variant yields null for other settings types, so those are skipped. A match needs
        /// both the suffix and the push location to be equal, compared ordinally. Example: another
        /// RTMP streamer with suffix "live" and the same location returns true; the same suffix
        /// with a different location does not.
        /// </summary>
        protected override bool IsPathSuffixAlreadyUsed()
        {
            bool pathSuffixUsed = false;
            List<IModule> streamers = pipelineService.Pipeline!.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>)).ToList();
            foreach (IModule module in streamers)
            {
                if (module.ModuleID != StreamerModule!.ModuleID)
                {
                    Streamer<RTMPSettings>? streamer = module as Streamer<RTMPSettings>;
                    if (streamer != null && 
                        streamer!.Settings!.PathSuffix != null &&
                        streamer.Settings.PathSuffix.Equals(PathSuffix) &&
                        streamer.Settings.PushLocation != null &&
                        streamer.Settings.PushLocation.Equals(PushLocation))
                    {
                        pathSuffixUsed = true;
                        break;
                    }
                }
            }
            return pathSuffixUsed;
        }
        private void UpdateInformation(Dictionary<Guid, StreamInformation> streamerInfos)
        {
            // Stream information can arrive before a module is assigned; nothing is updated in
            // that case.
            if (streamerModule == null)
            {
                return;
            }

            if (streamerInfos.TryGetValue(streamerModule.ModuleID, out var info))
            {
                CredentialsExist = info.AreCredentialsSet;
                
                // Counts every other RTMP entry whose address equals PushLocation, leaving out this
                // streamer's own entry. A nonzero count is then raised by one for this streamer.
                // For example, one other stream on the same address gives a count of 1, raised to
                // 2, which sets the flag.
                int streamsWithSamePushLocation = streamerInfos.Count(c => c.Key != streamerModule.ModuleID && c.Value.Protocol == StreamingProtocol.RTMP && c.Value.StreamAddress == PushLocation);
                if(streamsWithSamePushLocation > 0)
                {
                    // Add one to account for the requesting stream
                    streamsWithSamePushLocation++;
                }
                // With no other matching entry the count stays 0, so the flag is cleared.
                MultipleStreamsWithSamePushLocationExist = streamsWithSamePushLocation > 1;
            }
            // Runs whenever a module is loaded, even when the dictionary has no entry for it, so
            // validation picks up any CredentialsExist change.
            RefreshHasInvalidSettings();
        }

        /// <summary>
        /// Handles RtmpCredentialsChanged. If no entry matches PushLocation, the local fields and
        /// the authentication setting are left as they were, not cleared.
        /// </summary>
        private void UpdateCredentials()
        {
            if(streamerModule == null)
            {
                return;
            }

            // Takes the first stored entry whose key equals PushLocation and has a value. It
            // writes the backing fields directly, so the UserName and Password setters do not run.
            // As a result it sends no update back to the pipeline service; it raises the change
            // notifications itself.
            foreach (var key in pipelineService.RtmpCredentials)
            {                    
                if (PushLocation.Equals(key.Key) && key.Value != null)
                {
                    userName = key.Value.UserName;
                    password = key.Value.Password;
                    OnPropertyChanged(nameof(UserName));
                    OnPropertyChanged(nameof(Password));
                    // Turning authentication on here goes through the property setter. Invalid
                    // settings are then recomputed in every case, since the setter does nothing
                    // when authentication was already on.
                    UseAuthentication = true;
                    UpdateHasInvalidSettings();
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the observer's current dictionary when a module is assigned; a missing or null
        /// entry gives false. Later changes arrive through UpdateInformation instead.
        /// </summary>
        private bool IsCredentialSet()
        {           
            bool areCredentialsSet = false;
            if (informationObserver.StreamInformation.ContainsKey(streamerModule!.ModuleID))
            {
                StreamInformation? information = informationObserver.StreamInformation.GetValueOrDefault(streamerModule.ModuleID);
                if(information != null)
                {
                    areCredentialsSet = information.AreCredentialsSet;
                }
            }
            return areCredentialsSet;
        }
    }
}
