/*
 * Backs the settings editor for one SRT streamer in the pipeline. Most properties read and write
 * the settings of the streamer assigned to StreamerModule, raise a change notification and then
 * call UpdateHasInvalidSettings. That method rebuilds a bitmask of InvalidPropertyForStreamers
 * flags and tells the pipeline service when the mask changes. The constructor subscribes to
 * module, credential and stream-information events, and Dispose unsubscribes them. Passphrase
 * changes are pushed to the pipeline service, and UpdateCredentials pulls them back. Picking a
 * transcoding source swaps the streamer's input for a new MPEG-TS NetReceiver, while picking the
 * placeholder entry removes that input.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using QUALETRO.Types.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Utilities.Internal.Shared;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// StreamerModule must be assigned before most members are read, because nearly every getter
    /// and setter dereferences streamerModule.Settings with no null check; only UpdateInformation
    /// and UpdateCredentials guard against a missing module.
    /// </summary>
    public class StreamerSRTViewModel : StreamerBaseViewModel<SRTSettings>, IStreamerSRTViewModel
    {
        // Max, Min for Latency in ms
        public int MinLatency => 20;
        /// <summary>
        /// Latency bounds in milliseconds. UpdateHasInvalidSettings compares the lower bound
        /// against the Latency property and raises LowLatency when it is not met, so a value of 19
        /// is flagged and 20 passes.
        /// </summary>
        public int MaxLatency => 999;

        // Max, Min for PassPhrase in ASCII characters
        public int MinPassphrase => 10;

        /// <summary>
        /// Passphrase length bounds used by UpdateHasInvalidSettings. The check rejects lengths
        /// below the minimum and lengths equal to or above the maximum, so 10 through 79 characters
        /// pass while 9 or 80 set PassphraseRequired.
        /// </summary>
        public int MaxPassphrase => 80;
        /// <summary>
        /// Upper bound on the SRT stream ID length. It is enforced only when the protocol is
        /// Listener, and a length of exactly 512 still passes because the test is strictly greater
        /// than.
        /// </summary>
        public int MaxStreamIDLength => 512;

        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;

        /// <summary>
        /// Backing field for Passphrase. UpdateCredentials writes here directly, so a value coming
        /// from the pipeline does not mark the credentials dirty and is not pushed back through
        /// UpdateSrtCredentials.
        /// </summary>
        private string passphrase;
        private bool areCredentialsDirty;
        private bool credentialsExist;
        private bool enableEncryptionControls = true;
        /// <summary>
        /// Current choice in the transcoding dropdown: null, the placeholder dummyStreamer, or an
        /// MPEG-TS streamer from the pipeline. It is assigned directly when a module is loaded or a
        /// source is removed, so UpdateTranscodingSettings does not run at those points.
        /// </summary>
        private IModule selectedTranscodingInput = null;
        /// <summary>
        /// Replaced by a new list on each PopulateTranscodingStreamers call, so bindings must react
        /// to the TranscodingInputs change notification rather than keep the old instance.
        /// </summary>
        private List<IModule> transcodingInputs = new List<IModule>();
        /// <summary>
        /// Placeholder that stands for "no transcoding input". It is inserted at index 0 of the
        /// dropdown list, and UpdateTranscodingSettings recognises it by comparing ModuleIDs.
        /// </summary>
        private DummyStreamer dummyStreamer = new DummyStreamer();

        /// <summary>
        /// Keeps its own references to the two services because the handlers and validation below
        /// call them directly. It builds the transcoding list here so the dropdown has items before
        /// any module is assigned.
        /// </summary>
        public StreamerSRTViewModel(IPipelineService pipelineService, IInformationObserver informationObserver, ISettingsObserver settingsObserver)
            : base(pipelineService, informationObserver, settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;

            // PipelineService event handlers
            this.pipelineService.ModuleChanged += StreamerChanged;
            // Raised when stored SRT credentials change. UpdateCredentials copies this module's
            // entry into PassphraseKey and the passphrase field.
            this.pipelineService.SrtCredentialsChanged += UpdateCredentials;

            // InformationObserver event handlers
            this.informationObserver.StreamInformationChanged += UpdateInformation;

            PopulateTranscodingStreamers();
        }

        /// <summary>
        /// Hides the base property so that assigning a module also runs the SRT-specific setup.
        /// Nothing happens unless UpdateStreamerModule reports that the module was accepted.
        /// </summary>
        public new Streamer<SRTSettings> StreamerModule
        {
            get => streamerModule;
            set
            {
                if (UpdateStreamerModule(value))
                {
                    // Enables or disables the passphrase controls from the new module's encryption
                    // mode. When the mode is NoAES, it also drops any stale PassphraseRequired
                    // flag.
                    UpdatePassphraseControls();
                    // Reads the credential state from the information observer's current snapshot.
                    // Later updates arrive through UpdateInformation.
                    CredentialsExist = IsCredentialSet();

                    // When the streamer is already fed by a network receiver, the dropdown is
                    // pointed at the MPEG-TS streamer that receiver corresponds to. The field is
                    // set directly so the existing receiver is not torn down and rebuilt.
                    if (streamerModule.In != null && Pipeline.IsANetReceiverModule(streamerModule.In))
                    {
                        // Set transcoding dropdown if initially a transcodingInput
                        selectedTranscodingInput = NetReceiverHelper.GetCorrespondingStreamerModule(streamerModule.In, pipelineService.Pipeline);
                    }

                    // Subscribe once to changes in settings.CustomPids
                    streamerModule.Settings.CustomPids.PropertyChanged -= CustomPidsChanged;
                    // Removing the handler before adding it keeps a single subscription when the
                    // same settings object is assigned more than once.
                    streamerModule.Settings.CustomPids.PropertyChanged += CustomPidsChanged;

                    // Validation runs last so every check sees the new module, the credential
                    // state and the transcoding selection.
                    UpdateHasInvalidSettings();
                }
            }
        }

        #region Shared SRT+ZMQ Properties

        public bool CredentialsExist
        {
            get => credentialsExist;
            set => SetValue(ref credentialsExist, value);
        }

        public bool AreCredentialsDirty
        {
            get => areCredentialsDirty;
            set => SetValue(ref areCredentialsDirty, value);
        }

        /// <summary>
        /// Changes to the protocol are ignored when the value is unchanged. Switching to Rendezvous
        /// overwrites UnicastAddress with the IPv4 address of the selected network interface,
        /// matching what PropagateStreamingNetworkInterfaceChange does when the interface changes
        /// later.
        /// </summary>
        public SrtProtocolType ProtocolType
        {
            get => streamerModule.Settings.SrtMode;
            set
            {
                if (streamerModule.Settings.SrtMode != value)
                {
                    streamerModule.Settings.SrtMode = value;

                    if (streamerModule.Settings.SrtMode == SrtProtocolType.Rendezvous)
                    {
                        streamerModule.Settings.UnicastAddress = SelectedNetworkInterface.Ipv4Address;
                    }

                    OnPropertyChanged("ProtocolType");
                    UpdateHasInvalidSettings();
                }
            }
        }

        public string UnicastAddress
        {
            get => streamerModule.Settings.UnicastAddress;
            set
            {
                if (streamerModule.Settings.UnicastAddress != value)
                {
                    streamerModule.Settings.UnicastAddress = value;

                    OnPropertyChanged("UnicastAddress");
                    UpdateHasInvalidSettings();
                }
            }
        }

        public string UnicastSecondAddress
        {
            get => streamerModule.Settings.UnicastSecondAddress;
            set
            {
                if (streamerModule.Settings.UnicastSecondAddress != value)
                {
                    streamerModule.Settings.UnicastSecondAddress = value;

                    OnPropertyChanged("UnicastSecondAddress");
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// UpdateHasInvalidSettings checks this value against MinTimeToLive and MaxTimeToLive,
        /// which come from the base view model.
        /// </summary>
        public int TimeToLive
        {
            get => streamerModule.Settings.TimeToLive;
            set
            {
                if (streamerModule.Settings.TimeToLive != value)
                {
                    streamerModule.Settings.TimeToLive = value;
                    OnPropertyChanged("TimeToLive");
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Setting the same mode again does nothing. Any change refreshes the passphrase controls
        /// before revalidating, so a move to NoAES clears PassphraseRequired first.
        /// </summary>
        public AES Encryption
        {
            get => streamerModule.Settings.Encryption;
            set
            {
                if (streamerModule.Settings.Encryption != value)
                {
                    streamerModule.Settings.Encryption = value;
                    OnPropertyChanged("Encryption");
                    UpdatePassphraseControls();
                    UpdateHasInvalidSettings();

                    // Encryption off
                    if (value == AES.NoAES)
                    {
                        // Turning encryption off also clears this module's stored credentials by
                        // passing null to UpdateSrtCredentials, keyed by the module ID string. The
                        // notification and validation are then repeated after that update.
                        streamerModule.Settings.Encryption = AES.NoAES;

                        // Clear credentials
                        pipelineService.UpdateSrtCredentials(streamerModule.ModuleID.ToString(), null);

                        OnPropertyChanged("Encryption");
                        UpdateHasInvalidSettings();
                    }
                }
            }
        }

        public int Latency
        {
            get => streamerModule.Settings.Latency;
            set
            {
                if (streamerModule.Settings.Latency != value)
                {
                    streamerModule.Settings.Latency = value;
                    OnPropertyChanged("Latency");
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Filled from the UserName of the stored credentials by UpdateCredentials and emptied by
        /// ResetCredentials. No code in this class reads it.
        /// </summary>
        public string PassphraseKey { get; set; }

        /// <summary>
        /// Acts only when SetValue reports a real change. It then marks the credentials dirty and
        /// stores a Credentials entry keyed by the module ID string, with the current BasePort as
        /// text for the user name and the passphrase as the password.
        /// </summary>
        public string Passphrase
        {
            get => passphrase;
            set
            {
                if (SetValue(ref passphrase, value))
                {
                    AreCredentialsDirty = true;

                    // Uses the same key format, ModuleID.ToString(), that UpdateCredentials looks
                    // up, so a passphrase typed here is found again when the credentials event
                    // fires.
                    pipelineService.UpdateSrtCredentials(StreamerModule.ModuleID.ToString(), new Credentials()
                    {
                        UserName = BasePort.ToString(),
                        Password = passphrase
                    });

                    UpdateHasInvalidSettings();
                }
            }
        }

        public bool EnableEncryptionControls
        {
            get => enableEncryptionControls;
            set => SetValue(ref enableEncryptionControls, value);
        }

        /// <summary>
        /// The eight pair properties share one pattern. Settings.AudioPairSelected is an int
        /// holding AudioPairFlags bits, and each property tests and toggles one bit. The setter
        /// does nothing when the bit already has the requested value.
        /// </summary>
        public bool FirstAudioPairSelected
        {
            get => ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).IsFirstPairEnabled();
            set
            {
                if (value != ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).IsFirstPairEnabled())
                {
                    // Setting the bit with |= and clearing it with &= ~ leaves the other pairs'
                    // bits as they were. For example, with pairs 1 and 3 on, clearing pair 1
                    // leaves only pair 3's bit.
                    AudioPairFlags audioPairSelected = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value)
                    {
                        // enable both first audio pid
                        audioPairSelected |= AudioPairFlags.AudioPair1;
                    }
                    else
                    {
                        // disable both first audio pids
                        audioPairSelected &= ~AudioPairFlags.AudioPair1;
                    }

                    streamerModule.Settings.AudioPairSelected = (int)audioPairSelected;

                    // The MaxChannelCount setter ignores the value and only raises a notification,
                    // so this assignment makes bindings re-evaluate that getter for the new pair
                    // count.
                    MaxChannelCount = true;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(FirstAudioPairSelected));
                }
            }
        }

        /// <summary>
        /// Same bit-toggle pattern as FirstAudioPairSelected, applied to AudioPair2.
        /// </summary>
        public bool SecondAudioPairSelected
        {
            get => ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is2ndPairEnabled();
            set
            {
                if (value != ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is2ndPairEnabled())
                {
                    AudioPairFlags audioPairSelected = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value)
                    {
                        // enable second audio pid
                        audioPairSelected |= AudioPairFlags.AudioPair2;
                    }
                    else
                    {
                        // disable second audio pid
                        audioPairSelected &= ~AudioPairFlags.AudioPair2;
                    }

                    streamerModule.Settings.AudioPairSelected = (int)audioPairSelected;

                    MaxChannelCount = true;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(SecondAudioPairSelected));
                }
            }
        }

        /// <summary>
        /// Same bit-toggle pattern, applied to AudioPair3.
        /// </summary>
        public bool ThirdAudioPairSelected
        {
            get => ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is3rdPairEnabled();
            set
            {
                if (value != ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is3rdPairEnabled())
                {
                    AudioPairFlags audioPairSelected = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value)
                    {
                        // enable third audio pid
                        audioPairSelected |= AudioPairFlags.AudioPair3;
                    }
                    else
                    {
                        // disable third audio pid
                        audioPairSelected &= ~AudioPairFlags.AudioPair3;
                    }

                    streamerModule.Settings.AudioPairSelected = (int)audioPairSelected;

                    MaxChannelCount = true;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(ThirdAudioPairSelected));
                }
            }
        }

        /// <summary>
        /// Same bit-toggle pattern, applied to AudioPair4.
        /// </summary>
        public bool FourthAudioPairSelected
        {
            get => ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is4thPairEnabled();
            set
            {
                if (value != ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is4thPairEnabled())
                {
                    AudioPairFlags audioPairSelected = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value)
                    {
                        // enable forth audio pid
                        audioPairSelected |= AudioPairFlags.AudioPair4;
                    }
                    else
                    {
                        // disable fourth audio pid
                        audioPairSelected &= ~AudioPairFlags.AudioPair4;
                    }

                    streamerModule.Settings.AudioPairSelected = (int)audioPairSelected;

                    MaxChannelCount = true;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(FourthAudioPairSelected));
                }
            }
        }

        /// <summary>
        /// Same bit-toggle pattern, applied to AudioPair5.
        /// </summary>
        public bool FifthAudioPairSelected
        {
            get => ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is5thPairEnabled();
            set
            {
                if (value != ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is5thPairEnabled())
                {
                    AudioPairFlags audioPairSelected = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value)
                    {
                        // enable the audio pid
                        audioPairSelected |= AudioPairFlags.AudioPair5;
                    }
                    else
                    {
                        // disable the audio pid
                        audioPairSelected &= ~AudioPairFlags.AudioPair5;
                    }

                    streamerModule.Settings.AudioPairSelected = (int)audioPairSelected;

                    MaxChannelCount = true;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(FifthAudioPairSelected));
                }
            }
        }

        /// <summary>
        /// Same bit-toggle pattern, applied to AudioPair6.
        /// </summary>
        public bool SixthAudioPairSelected
        {
            get => ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is6thPairEnabled();
            set
            {
                if (value != ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is6thPairEnabled())
                {
                    AudioPairFlags audioPairSelected = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value)
                    {
                        // enable the audio pid
                        audioPairSelected |= AudioPairFlags.AudioPair6;
                    }
                    else
                    {
                        // disable the audio pid
                        audioPairSelected &= ~AudioPairFlags.AudioPair6;
                    }

                    streamerModule.Settings.AudioPairSelected = (int)audioPairSelected;

                    MaxChannelCount = true;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(SixthAudioPairSelected));
                }
            }
        }

        /// <summary>
        /// Same bit-toggle pattern, applied to AudioPair7.
        /// </summary>
        public bool SeventhAudioPairSelected
        {
            get => ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is7thPairEnabled();
            set
            {
                if (value != ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is7thPairEnabled())
                {
                    AudioPairFlags audioPairSelected = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value)
                    {
                        // enable the audio pid
                        audioPairSelected |= AudioPairFlags.AudioPair7;
                    }
                    else
                    {
                        // disable the audio pid
                        audioPairSelected &= ~AudioPairFlags.AudioPair7;
                    }

                    streamerModule.Settings.AudioPairSelected = (int)audioPairSelected;

                    MaxChannelCount = true;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(SeventhAudioPairSelected));
                }
            }
        }

        /// <summary>
        /// Same bit-toggle pattern, applied to AudioPair8, which pairs with
        /// CustomPids.EighthAudioTrackPid during validation.
        /// </summary>
        public bool EightAudioPairSelected
        {
            get => ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is8thPairEnabled();
            set
            {
                if (value != ((AudioPairFlags)streamerModule.Settings.AudioPairSelected).Is8thPairEnabled())
                {
                    AudioPairFlags audioPairSelected = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value)
                    {
                        // enable the audio pid
                        audioPairSelected |= AudioPairFlags.AudioPair8;
                    }
                    else
                    {
                        // disable the audio pid
                        audioPairSelected &= ~AudioPairFlags.AudioPair8;
                    }

                    streamerModule.Settings.AudioPairSelected = (int)audioPairSelected;

                    MaxChannelCount = true;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(EightAudioPairSelected));
                }
            }
        }

        /// <summary>
        /// Computed on every read, from the pipeline and the input information. It returns true
        /// only when the streamer's input is an Encoder that is fed by an AVProcessor, at least one
        /// pair is selected, the encoder's AAC settings are not both LC profile and ADTS format,
        /// and no single-source frame above 1920x1080 forces a false first. Every other layout
        /// returns false.
        /// </summary>
        public bool MaxChannelCount
        {
            get
            {
                // CountSelectedPair comes from the base view model and is compared against zero
                // and one here and in validation.
                int chansNumber = CountSelectedPair();
                // Check if the incoming connection is from an Encoder
                Encoder parentEncoder = pipelineService.Pipeline.Modules.FirstOrDefault(m => m is Encoder && (m as Encoder).ModuleID == StreamerModule.In?.ModuleID) as Encoder;
                if (parentEncoder != null)
                {
                    // Looks for an AVProcessor whose ModuleID matches the encoder's input. The
                    // null-conditional accesses let an encoder with no input fall through to
                    // false.
                    AVProcessor processor = pipelineService.Pipeline.Modules.FirstOrDefault(m => m is AVProcessor && (m as AVProcessor).ModuleID == parentEncoder?.In?.ModuleID) as AVProcessor;
                    // Check if the previous module is an AVProcessor
                    if (processor != null)
                    {
                        // VP -> Encoder
                        List<IModule> VideoProcessorSourceList = new List<IModule>(processor.Ins.Where(m => m is VideoProcessorSource));
                        // The frame-size test applies only when the processor has exactly one
                        // VideoProcessorSource input. With two or more sources it is skipped and
                        // only the audio test below decides.
                        if (VideoProcessorSourceList?.Count == 1)
                        {
                            VideoProcessorSource previousModule = VideoProcessorSourceList.First() as VideoProcessorSource;
                            VideoCapture parentCapture = previousModule.In as VideoCapture;
                            InputInformation inputInformation = informationObserver.InputInformation.FirstOrDefault(i => i.PortIndex == parentCapture.PortIndex);
                            Size framesize = (inputInformation as SdiInputInformation)?.VideoParameters?.Mode.FrameSize;
                            // Width and height must both exceed the HD limits. A 3840x2160 SDI
                            // source returns false before the audio test, while 1920x1080 goes on
                            // to it. A non-SDI input gives a null size and also goes on.
                            if (framesize != null && framesize.Width > 1920 && framesize.Height > 1080)
                            {
                                return false;
                            }
                        }
                        // Worked case: one pair selected, profile LC, format not ADTS gives 1 >= 1
                        // and a format mismatch, so the result is true. The same settings with LC
                        // and ADTS return false.
                        if (chansNumber >= 1 && (parentEncoder?.Settings.Audio.Profile != AACProfile.LC
                            || parentEncoder?.Settings.Audio.StreamFormat != AACStreamFormat.ADTS))
                        // A pair is selected AND the profile is NOT LC OR the format is NOT ADTS
                        {
                            // Disable the option to select more than 2 channels
                            return true;
                        }
                    }
                }
                // Everything else outputs stereo
                return false;
            }
            // The incoming value is discarded. Assigning any value is just the way other members
            // trigger a re-read of the computed getter.
            set
            {
                OnPropertyChanged(nameof(MaxChannelCount));
            }
        }

        /// <summary>
        /// Reads true only when the setting is on and ancillary data is available for the current
        /// pipeline and inputs. The setter stores the raw flag and asks the pipeline service to
        /// connect ancillary data before revalidating.
        /// </summary>
        public bool EnableAncillary
        {
            get => streamerModule.Settings.EnableAncillary && !AncillaryNotAvailable;
            set
            {
                streamerModule.Settings.EnableAncillary = value;
                pipelineService.ConnectAncillaryDataToStreamer(streamerModule);
                OnPropertyChanged(nameof(EnableAncillary));
                UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// Its effective value also depends on EnableAncillary, so it reads false whenever
        /// ancillary is off or unavailable, even if the stored flag is true.
        /// </summary>
        public bool Enable104to35
        {
            get => streamerModule.Settings.Enable104to35 && EnableAncillary;
            set
            {
                streamerModule.Settings.Enable104to35 = value;
                OnPropertyChanged(nameof(Enable104to35));
                UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// Turning custom PIDs on calls ResetCustomPids before validation. Turning them off keeps
        /// the stored PIDs, which are then no longer validated.
        /// </summary>
        public bool EnableCustomPIDs
        {
            get => streamerModule.Settings.EnableCustomPIDs;
            set
            {
                streamerModule.Settings.EnableCustomPIDs = value;

                if (value)
                {
                    streamerModule.Settings.CustomPids.ResetCustomPids();
                }

                OnPropertyChanged(nameof(EnableCustomPIDs));
                UpdateHasInvalidSettings();
            }
        }

        public bool EnableCustomService
        {
            get => streamerModule.Settings.EnableCustomService;
            set
            {
                streamerModule.Settings.EnableCustomService = value;
                OnPropertyChanged(nameof(EnableCustomService));
                UpdateHasInvalidSettings();
            }
        }

        public string ServiceName
        {
            get => streamerModule.Settings.ServiceName;
            set
            {
                streamerModule.Settings.ServiceName = value;
                OnPropertyChanged(nameof(ServiceName));
                UpdateHasInvalidSettings();
            }
        }

        public string ServiceProvider
        {
            get => streamerModule.Settings.ServiceProvider;
            set
            {
                streamerModule.Settings.ServiceProvider = value;
                OnPropertyChanged(nameof(ServiceProvider));
                UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// Subscribed to the CustomPids object in the StreamerModule setter. Any edit to a PID
        /// raises a "CustomPids" notification and reruns validation, which is where range and
        /// duplicate checks happen.
        /// </summary>
        private void CustomPidsChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CustomPids");
            UpdateHasInvalidSettings();
        }

        /// <summary>
        /// Validation ties this flag to two other settings: the second address must differ from the
        /// first and parse as valid, and the protocol must be Listener.
        /// </summary>
        public bool ConnectionBondingEnabled
        {
            get => streamerModule.Settings.ConnectionBondingEnabled;
            set
            {
                streamerModule.Settings.ConnectionBondingEnabled = value;
                OnPropertyChanged("ConnectionBondingEnabled");
                UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// Inverts IsAncillaryAvailable, which is evaluated against the live pipeline and input
        /// information on each read. The setter ignores its value and only notifies.
        /// </summary>
        public bool AncillaryNotAvailable
        {
            get => !streamerModule.IsAncillaryAvailable(pipelineService.Pipeline, informationObserver.InputInformation);
            set
            {
                OnPropertyChanged(nameof(AncillaryNotAvailable));
            }
        }

        /// <summary>
        /// Uses First, so it throws when no Encoder in the pipeline matches StreamerModule.In.
        /// Validation calls it only after confirming the input is an Encoder.
        /// </summary>
        public bool IsVideoEnabled
        {
            get
            {
                Encoder currentEncoder = pipelineService.Pipeline.Modules.First(m => m is Encoder && (m as Encoder).ModuleID == StreamerModule.In.ModuleID) as Encoder;
                return currentEncoder != null && currentEncoder.Settings.ContentTypesUsed.HasFlag(AVCombination.Video);
            }
        }

        /// <summary>
        /// Has the same precondition as IsVideoEnabled. It returns the encoder's
        /// NumOfPCMAudioChannels value.
        /// </summary>
        public int PCMPairCount
        {
            get
            {
                Encoder currentEncoder = pipelineService.Pipeline.Modules.First(m => m is Encoder && (m as Encoder).ModuleID == StreamerModule.In.ModuleID) as Encoder;
                if (currentEncoder != null)
                {
                    return currentEncoder.Settings.Audio.NumOfPCMAudioChannels;
                }
                return 0;
            }
        }

        /// <summary>
        /// The length limit is enforced only in Listener mode, so in other modes a longer ID passes
        /// validation.
        /// </summary>
        public string SRTStreamID
        {
            get => streamerModule.Settings.SrtStreamID;
            set
            {
                streamerModule.Settings.SrtStreamID = value;
                OnPropertyChanged(nameof(SRTStreamID));
                UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// Passphrase is assigned through its property, so a change to empty still marks the
        /// credentials dirty and stores a Credentials entry with an empty password. The entry is
        /// not removed.
        /// </summary>
        public void ResetCredentials()
        {
            PassphraseKey = string.Empty;
            Passphrase = string.Empty;
        }

        #endregion Shared SRT+ZMQ Properties

        /// <summary>
        /// Detaches the same three handlers that the constructor attached, so a disposed view model
        /// no longer reacts to pipeline or information events.
        /// </summary>
        public override void Dispose()
        {
            pipelineService.ModuleChanged -= StreamerChanged;
            pipelineService.SrtCredentialsChanged -= UpdateCredentials;
            informationObserver.StreamInformationChanged -= UpdateInformation;
            base.Dispose();
        }

        /// <summary>
        /// Called when the streaming interface changes. Only Rendezvous mode follows the interface
        /// address; other modes keep the user's UnicastAddress.
        /// </summary>
        public override void PropagateStreamingNetworkInterfaceChange()
        {
            if (ProtocolType == SrtProtocolType.Rendezvous)
            {
                streamerModule.Settings.UnicastAddress = SelectedNetworkInterface.Ipv4Address;
            }
        }

        /// <summary>
        /// Holds the placeholder first, followed by the MPEG-TS streamers that
        /// PopulateTranscodingStreamers considers free.
        /// </summary>
        public List<IModule> TranscodingInputs => transcodingInputs;

        /// <summary>
        /// A change rebuilds the streamer's input for the new choice before revalidating, so the
        /// TranscodingSourceInUse check sees the updated wiring.
        /// </summary>
        public IModule SelectedTranscodingInput
        {
            get => selectedTranscodingInput;
            set
            {
                if (selectedTranscodingInput != value)
                {
                    selectedTranscodingInput = value;
                    UpdateTranscodingSettings();
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(SelectedTranscodingInput));
                }
            }
        }

        public override void RefreshHasInvalidSettings()
        {
            UpdateHasInvalidSettings();
        }

        /// <summary>
        /// Builds a new mask starting from the base class's flags with Timeout_TooShort removed,
        /// then sets or clears one flag per check. Most checks below only set bits, so a bit that
        /// already comes from the base mask stays set. Exceptions are BasePort_AlreadyInUse,
        /// TranscodingSourceInUse and, under encryption, PassphraseRequired, which are also
        /// cleared.
        /// </summary>
        protected override void UpdateHasInvalidSettings()
        {
            // Clears out all invalid properties then builds again
            InvalidPropertyForStreamers newInvalidProperties =
                GetBaseInvalidProperties() & (~InvalidPropertyForStreamers.Timeout_TooShort);

            // Shortcut to current module
            var settings = streamerModule.Settings;

            #region Base

            // Check that the base port isn't already in use
            if (IsBasePortAlreadyUsed(StreamerModule.ModuleID))
            {
                // Port conflicts are judged against other modules, with this module's ID excluded
                // by IsBasePortAlreadyUsed.
                newInvalidProperties |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }
            else
            {
                // Clear invalid flag
                newInvalidProperties &= ~InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }

            // Check the transcoding input
            if (SelectedTranscodingInput != null && IsTranscodingSourceAlreadyUsed(StreamerModule.ModuleID, SelectedTranscodingInput))
            {
                newInvalidProperties |= InvalidPropertyForStreamers.TranscodingSourceInUse;
            }
            else
            {
                // Clear invalid flag
                newInvalidProperties &= ~InvalidPropertyForStreamers.TranscodingSourceInUse;
            }

            #endregion Base

            #region Shared Properties

            // Both ends are inclusive. A value equal to MinTimeToLive or MaxTimeToLive passes.
            if (settings.TimeToLive < MinTimeToLive || settings.TimeToLive > MaxTimeToLive)
            {
                newInvalidProperties |= InvalidPropertyForStreamers.TimeToLive;
            }

            // Four-byte buffer that receives the parsed IPv4 bytes. Only the success of the parse
            // is used.
            byte[] tempByteArray = new byte[4];
            // Addresses that IsDigitsOnly accepts must parse as IPv4 and must not be multicast.
            // Anything else is treated as a host name and checked against the pattern below.
            if (IPAddressStringHelper.IsDigitsOnly(settings.UnicastAddress))
            {
                if (!IPAddressStringHelper.TryGetIPAddressBytes(settings.UnicastAddress, tempByteArray)
                    || IPAddressStringHelper.IsMulticastIPAddress(settings.UnicastAddress))
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
            }
            else
            {
                // Needs one or more labels followed by a dot, then a final label of 2 to 63
                // alphanumerics. Inner labels start and end with an alphanumeric and allow - and _
                // in between, so each is at least two characters long. "srt.example.com" passes,
                // while "localhost" (no dot) and "a.com" (one-character label) fail.
                string pattern = @"^([a-zA-Z0-9][-_a-zA-Z0-9]*[a-zA-Z0-9]\.)+([a-zA-Z0-9]{2,63})$";

                // The UnicastAddress is expected not to be null at this point
                // Check if the IP string matches a URI or domain pattern
                if (!Regex.IsMatch(settings.UnicastAddress ?? string.Empty, pattern))
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
            }

            // With bonding on, the second path must not reuse the first address. If it differs, it
            // goes through the same IPv4-or-host-name checks as the first address.
            if (ConnectionBondingEnabled)
            {
                if (settings.UnicastAddress.Equals(settings.UnicastSecondAddress))
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.UnicastSecondAddress;
                }
                else
                {
                    byte[] tempByteArray2 = new byte[4];
                    if (IPAddressStringHelper.IsDigitsOnly(settings.UnicastSecondAddress))
                    {
                        if (!IPAddressStringHelper.TryGetIPAddressBytes(settings.UnicastSecondAddress, tempByteArray2)
                            || IPAddressStringHelper.IsMulticastIPAddress(settings.UnicastSecondAddress))
                        {
                            newInvalidProperties |= InvalidPropertyForStreamers.UnicastSecondAddress;
                        }
                    }
                    else
                    {
                        string pattern = @"^([a-zA-Z0-9][-_a-zA-Z0-9]*[a-zA-Z0-9]\.)+([a-zA-Z0-9]{2,63})$";

                        // Check if the IP string matches a URI or domain pattern
                        if (!Regex.IsMatch(settings.UnicastSecondAddress ?? string.Empty, pattern))
                        {
                            newInvalidProperties |= InvalidPropertyForStreamers.UnicastSecondAddress;
                        }
                    }
                }
            }

            // The passphrase rules apply only while encryption is on. A non-empty passphrase must
            // have 10 to 79 characters. An empty one is accepted only when the stream information
            // reports that credentials already exist.
            if (Encryption != AES.NoAES)
            {
                // IsNullOrEmpty is checked first, so an empty passphrase is handled by the
                // credential branches below, not by the length test.
                if (!string.IsNullOrEmpty(Passphrase) && (Passphrase?.Length < MinPassphrase || Passphrase?.Length >= MaxPassphrase))
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.PassphraseRequired;
                }

                // This branch clears PassphraseRequired even if the base mask set it, so an empty
                // field with existing credentials always validates.
                if (CredentialsExist && string.IsNullOrEmpty(Passphrase))
                {
                    // Reset to no error if user knows credentials exist and no credentials present
                    // tells pipeline to grab current security keys
                    newInvalidProperties &= ~InvalidPropertyForStreamers.PassphraseRequired;
                }
                else
                {
                    if (!CredentialsExist && string.IsNullOrEmpty(Passphrase))
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.PassphraseRequired;
                    }
                }
            }

            // Only the lower bound is enforced here. MaxLatency is not consulted by this method.
            if (Latency < MinLatency)
            {
                newInvalidProperties |= InvalidPropertyForStreamers.LowLatency;
            }

            #endregion Shared Properties

            #region Custom PIDs

            // Each enabled PID is appended before it is checked, and the duplicate test counts
            // matches in the list so far. A clash is therefore flagged only on the later entry:
            // with pair 1 and pair 2 both at the same value, only InvalidSecondAudioTrackPid is
            // set. A value out of range is flagged as such and skips the duplicate test.
            List<uint> definedPids = new List<uint>();
            if (settings.EnableCustomPIDs)
            {
                if (FirstAudioPairSelected)
                {
                    definedPids.Add(settings.CustomPids.FirstAudioTrackPid);
                    if (settings.CustomPids.FirstAudioTrackPid < MinPID || settings.CustomPids.FirstAudioTrackPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidFirstAudioTrackPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.FirstAudioTrackPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidFirstAudioTrackPid;
                    }
                }
                if (SecondAudioPairSelected)
                {
                    definedPids.Add(settings.CustomPids.SecondAudioTrackPid);
                    if (settings.CustomPids.SecondAudioTrackPid < MinPID || settings.CustomPids.SecondAudioTrackPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidSecondAudioTrackPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.SecondAudioTrackPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidSecondAudioTrackPid;
                    }
                }
                if (ThirdAudioPairSelected)
                {
                    definedPids.Add(settings.CustomPids.ThirdAudioTrackPid);
                    if (settings.CustomPids.ThirdAudioTrackPid < MinPID || settings.CustomPids.ThirdAudioTrackPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidThirdAudioTrackPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.ThirdAudioTrackPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidThirdAudioTrackPid;
                    }
                }
                if (FourthAudioPairSelected)
                {
                    definedPids.Add(settings.CustomPids.FourthAudioTrackPid);
                    if (settings.CustomPids.FourthAudioTrackPid < MinPID || settings.CustomPids.FourthAudioTrackPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidFourthAudioTrackPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.FourthAudioTrackPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidFourthAudioTrackPid;
                    }
                }
                if (FifthAudioPairSelected)
                {
                    definedPids.Add(settings.CustomPids.FifthAudioTrackPid);
                    if (settings.CustomPids.FifthAudioTrackPid < MinPID || settings.CustomPids.FifthAudioTrackPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidFifthAudioTrackPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.FifthAudioTrackPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidFifthAudioTrackPid;
                    }
                }
                if (SixthAudioPairSelected)
                {
                    definedPids.Add(settings.CustomPids.SixthAudioTrackPid);
                    if (settings.CustomPids.SixthAudioTrackPid < MinPID || settings.CustomPids.SixthAudioTrackPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidSixthAudioTrackPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.SixthAudioTrackPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidSixthAudioTrackPid;
                    }
                }
                if (SeventhAudioPairSelected)
                {
                    definedPids.Add(settings.CustomPids.SeventhAudioTrackPid);
                    if (settings.CustomPids.SeventhAudioTrackPid < MinPID || settings.CustomPids.SeventhAudioTrackPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidSeventhAudioTrackPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.SeventhAudioTrackPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidSeventhAudioTrackPid;
                    }
                }
                if (EightAudioPairSelected)
                {
                    definedPids.Add(settings.CustomPids.EighthAudioTrackPid);
                    if (settings.CustomPids.EighthAudioTrackPid < MinPID || settings.CustomPids.EighthAudioTrackPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidEighthAudioTrackPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.EighthAudioTrackPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidEighthAudioTrackPid;
                    }
                }
                // Uses the raw EnableAncillary setting rather than the property, so the ancillary
                // PID is checked even when ancillary data is currently unavailable.
                if (streamerModule.Settings.EnableAncillary)
                {
                    definedPids.Add(settings.CustomPids.AncPid);
                    if (settings.CustomPids.AncPid < MinPID || settings.CustomPids.AncPid > MaxPID)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidAncPid;
                    }
                    else if (definedPids.Count(x => x == settings.CustomPids.AncPid) > 1)
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.InvalidAncPid;
                    }
                    // SCTE-35 PID validation is nested under the ancillary check, so it is checked
                    // only when both stored flags are on.
                    if (streamerModule.Settings.Enable104to35)
                    {
                        definedPids.Add(settings.CustomPids.Scte35Pid);
                        if (settings.CustomPids.Scte35Pid < MinPID || settings.CustomPids.Scte35Pid > MaxPID)
                        {
                            newInvalidProperties |= InvalidPropertyForStreamers.InvalidScte35Pid;
                        }
                        else if (definedPids.Count(x => x == settings.CustomPids.Scte35Pid) > 1)
                        {
                            newInvalidProperties |= InvalidPropertyForStreamers.InvalidScte35Pid;
                        }
                    }
                }
            }

            #endregion Custom PIDs

            // Check that there is a selected audio pair
            if (streamerModule != null && StreamerModule.In != null)
            {
                // No selected pair at all is an error whenever the streamer has an input, whatever
                // kind of module that input is.
                int chans = CountSelectedPair();
                if (chans == 0)
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.NoSelectedPair;
                }

                // If selected pair has more than two channels AND the parent module is an Encoder
                // if the encoder Aac profile is not LC OR the stream Aac format is not ADTS 
                if (streamerModule != null && streamerModule.In != null && streamerModule.In is Encoder)
                {
                    // Reached only when In is an Encoder, which satisfies the precondition of
                    // First and of IsVideoEnabled.
                    Encoder currentEncoder = pipelineService.Pipeline.Modules.First(m => m is Encoder && (m as Encoder).ModuleID == StreamerModule.In.ModuleID) as Encoder;
                    // Unlike MaxChannelCount, which uses one or more, this check needs more than
                    // one pair. For example, two pairs with profile LC and a non-ADTS format set
                    // TooManyAudioPairs, while one pair with the same settings does not.
                    if (chans > 1 && (currentEncoder?.Settings.Audio.Profile != AACProfile.LC
                            || currentEncoder?.Settings.Audio.StreamFormat != AACStreamFormat.ADTS) )
                    {
                        newInvalidProperties |= InvalidPropertyForStreamers.TooManyAudioPairs;
                    }


                    // The video/PCR PID is appended after all audio, ancillary and SCTE-35 PIDs,
                    // so it is flagged when it repeats any of them.
                    if (IsVideoEnabled && EnableCustomPIDs)
                    {
                        definedPids.Add(settings.CustomPids.VideoAndPcrPid);
                        if (settings.CustomPids.VideoAndPcrPid < MinPID || settings.CustomPids.VideoAndPcrPid > MaxPID)
                        {
                            newInvalidProperties |= InvalidPropertyForStreamers.InvalidVideoAndPcrPid;
                        }
                        else if (definedPids.Count(x => x == settings.CustomPids.VideoAndPcrPid) > 1)
                        {
                            newInvalidProperties |= InvalidPropertyForStreamers.InvalidVideoAndPcrPid;
                        }
                    }
                }
            }

            // Only Listener mode checks the stream ID length. A 513-character ID is flagged there
            // and accepted in Caller or Rendezvous mode.
            if (streamerModule.Settings.SrtMode == SrtProtocolType.Listener && streamerModule.Settings.SrtStreamID.Length > MaxStreamIDLength)
            {
                newInvalidProperties |= InvalidPropertyForStreamers.SRTStreamIDInvalid;
            }

            // Service name and provider are checked only when a custom service is enabled. Each
            // must be non-blank and free of the characters : < > | * ? / \ and the double quote.
            // Blankness is tested first, so whitespace-only text reports _Empty, not _InvalidChar.
            if (streamerModule.Settings.EnableCustomService)
            {
                if (string.IsNullOrWhiteSpace(settings.ServiceName))
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.ServiceName_Empty;
                }
                else if (settings.ServiceName.IndexOfAny(":<>|*?/\\\"".ToCharArray()) != -1)
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.ServiceName_InvalidChar;
                }
                if (string.IsNullOrWhiteSpace(settings.ServiceProvider))
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.ServiceProvider_Empty;
                }
                else if (settings.ServiceProvider.IndexOfAny(":<>|*?/\\\"".ToCharArray()) != -1)
                {
                    newInvalidProperties |= InvalidPropertyForStreamers.ServiceProvider_InvalidChar;
                }
            }

            // Bonding is accepted only in Listener mode. It is flagged in Caller or Rendezvous
            // mode regardless of the addresses.
            if (ConnectionBondingEnabled && streamerModule.Settings.SrtMode != SrtProtocolType.Listener)
            {
                newInvalidProperties |= InvalidPropertyForStreamers.InvalidProtocolConnectionBondingEncoder;
            }

            // Send changes to pipeline
            if (newInvalidProperties != InvalidProperties)
            {
                // The pipeline is notified only when the mask differs from the stored one. The
                // comparison happens before the store, so repeated validation with no change sends
                // nothing.
                pipelineService.StreamerInformationChanged(StreamerModule);
            }

            InvalidProperties = newInvalidProperties;

            // Passes the overall result, true when any flag is set, to the base overload.
            UpdateHasInvalidSettings(InvalidProperties != 0);
        }

        /// <summary>
        /// Runs the base handling first. Only changes to MPEG-TS streamers affect the transcoding
        /// dropdown, so changes to SRT streamers, including this one, skip the rest.
        /// </summary>
        protected override void StreamerChanged(IModule streamer, ModuleChangedType changeType)
        {
            base.StreamerChanged(streamer, changeType);

            // Catch any changes to transcoding inputs
            if (streamer is Streamer<MPEG2TSSettings>)
            {
                // Clear transcoding input dropdown if deleted
                if (changeType == ModuleChangedType.Remove)
                {
                    // When the selected source is removed, the selection becomes the placeholder.
                    // UpdateTranscodingSettings then disconnects and removes this streamer's
                    // current input.
                    if (selectedTranscodingInput != null && streamer == selectedTranscodingInput)
                    {
                        selectedTranscodingInput = dummyStreamer;
                    }
                }

                // Runs for every MPEG-TS add, change or removal. With a real source still
                // selected, UpdateTranscodingSettings replaces the existing receiver with a newly
                // built one from that source's current settings.
                PopulateTranscodingStreamers();
                UpdateTranscodingSettings();

                // This notifies listeners that the transcoding choices may have changed.
                OnPropertyChanged(nameof(TranscodingInputs));
            }
        }

        /// <summary> Handles a change to the information observer's broadcast </summary>
        /// <param name="streamerInfos"></param>
        private void UpdateInformation(Dictionary<Guid, StreamInformation> streamerInfos)
        {
            // Check that this module is streaming
            if (streamerModule == null)
            {
                return;
            }

            StreamInformation info;

            // Credentials state is updated only when the broadcast contains this module's ID.
            // Otherwise the last known value is kept. Validation reruns in both cases.
            if (streamerInfos.TryGetValue(streamerModule.ModuleID, out info))
            {
                CredentialsExist = info.AreCredentialsSet;
            }

            // Check for state changes
            RefreshHasInvalidSettings();
        }

        /// <summary>
        /// Copies the credentials stored for this module into PassphraseKey and the passphrase
        /// field without raising notifications or marking them dirty. If no entry matches, both
        /// keep their old values.
        /// </summary>
        private void UpdateCredentials()
        {
            // Check that this module is streaming
            if (streamerModule == null)
                return;

            // Keys are compared as strings in the ModuleID.ToString() format used by the
            // Passphrase setter. The first match ends the search.
            foreach (KeyValuePair<string, Credentials> entry in pipelineService.SrtCredentials)
            {
                // Compare ids
                if (StreamerModule.ModuleID.ToString().Equals(entry.Key))
                {
                    PassphraseKey = entry.Value?.UserName;
                    passphrase = entry.Value?.Password;
                    return;
                }
            }
        }

        /// <summary>
        /// Only NoAES disables the controls. Every AES mode leaves them enabled.
        /// </summary>
        private void UpdatePassphraseControls()
        {
            // Enable controls user has the option of changing password
            bool enableControl = true;

            if (Encryption == AES.NoAES)
            {
                // Writing InvalidProperties directly removes a PassphraseRequired flag left from
                // earlier validation, so it does not linger until the next full check.
                enableControl = false;

                // bugfix for passphrase required information not resetting
                // when enabling encryption and choosing AES:off
                InvalidProperties &= ~InvalidPropertyForStreamers.PassphraseRequired;
            }

            // Encryption controls are enabled for every mode except AES.NoAES.
            EnableEncryptionControls = enableControl;
        }

        /// <summary>
        /// Returns false when the snapshot has no entry for the module or when the entry is null.
        /// Otherwise it returns the entry's AreCredentialsSet value.
        /// </summary>
        private bool IsCredentialSet()
        {
            // Default no credentials
            bool isCredSet = false;

            // Check for credentials
            if (informationObserver.StreamInformation.ContainsKey(streamerModule.ModuleID))
            {
                // ContainsKey is checked first, so GetValueOrDefault returns the stored entry
                // here, which may still be null.
                StreamInformation info = informationObserver.StreamInformation.GetValueOrDefault(streamerModule.ModuleID);

                if (info != null)
                {
                    isCredSet = info.AreCredentialsSet;
                }
            }

            return isCredSet;
        }

        /// <summary>
        /// Keeps only modules of type Streamer&lt;MPEG2TSSettings&gt; that have no input and are
        /// not marked as a transcoding output. SRT streamers such as this one are excluded by the
        /// type test.
        /// </summary>
        private void PopulateTranscodingStreamers()
        {
            // Clearing empties the previous list instance before the field is pointed at a new
            // one, so anything still holding the old list sees it empty.
            transcodingInputs.Clear();
            // Generate a list of compatiable transcoding inputs
            transcodingInputs =
                pipelineService.Pipeline.Modules.Where(m => // Check if it's a streamer
                                                            m.GetType().IsConstructedGenericType &&
                                                            m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>) &&

                                                            // Check that it is not streaming already && isn't already part of transcoding
                                                            // Check its just not an encoder modules transport output
                                                            (m is Streamer<MPEG2TSSettings> &&
                                                             (m as Streamer<MPEG2TSSettings>).In == null &&
                                                             !(m as Streamer<MPEG2TSSettings>).Settings.IsTranscodingOutput)).ToList();

            // Add the dummy streamer at top for none selected
            transcodingInputs.Insert(0, dummyStreamer);
        }

        /// <summary>
        /// A null selection changes nothing. With the placeholder selected, this streamer's current
        /// input is disconnected and removed from the pipeline. With a real source, the old input
        /// is removed the same way and a new MPEG-TS NetReceiver is created and connected in its
        /// place.
        /// </summary>
        private void UpdateTranscodingSettings()
        {
            if (selectedTranscodingInput != null)
            {
                // User selected no transcoding input
                if (selectedTranscodingInput.ModuleID.Equals(dummyStreamer.ModuleID))
                {
                    // Check that there is an NetReceiver instance already instantiated
                    if (StreamerModule != null && StreamerModule.In != null)
                    {
                        // Remove the modules
                        pipelineService.DisconnectModules(StreamerModule.In, StreamerModule);

                        // Disconnecting before removing means the pipeline service unwires the
                        // link while both modules are still in the module list.
                        pipelineService.Pipeline.Modules.Remove(StreamerModule.In);
                    }
                }
                else
                {
                    // Check that there is an NetReceiver instance already instantiated
                    if (StreamerModule != null && StreamerModule.In != null)
                    {
                        // Remove the modules
                        pipelineService.DisconnectModules(StreamerModule.In, StreamerModule);
                        pipelineService.Pipeline.Modules.Remove(StreamerModule.In);
                    }

                    // Instantiate NetReceiver with the transcoding settings
                    var transcodingSettings = new NetReceiver<NetReceiverSettingsMP2TS>();
                    // The as-cast relies on the dropdown holding only MPEG-TS streamers besides
                    // the placeholder, which was handled above.
                    var transcodingStreamer = selectedTranscodingInput as Streamer<MPEG2TSSettings>;

                    // The receiver is named after the source's ModuleID in "N" format, 32 hex
                    // digits with no hyphens. The source's network interface, multicast address,
                    // routing scheme, unicast address and base port are then copied so the
                    // receiver listens where the source streams.
                    transcodingSettings.FriendlyName = transcodingStreamer.ModuleID.ToString("N");
                    transcodingSettings.Settings.NetworkInterface = transcodingStreamer.Settings.NetworkInterface;
                    transcodingSettings.Settings.MulticastAddress = transcodingStreamer.Settings.MulticastAddress;
                    transcodingSettings.Settings.RoutingScheme = transcodingStreamer.Settings.RoutingScheme;
                    transcodingSettings.Settings.UnicastAddress = transcodingStreamer.Settings.UnicastAddress;
                    transcodingSettings.Settings.BasePort = transcodingStreamer.Settings.BasePort;

                    // Assign the NetReceiver to the pipeline and wire it up
                    pipelineService.AddModule(transcodingSettings);

                    // The receiver is added to the pipeline before it is connected, so
                    // ConnectModules links two modules that are both already registered.
                    pipelineService.ConnectModules(transcodingSettings, StreamerModule);
                }
            }
        }
    }
}
