/*
 * Lets the user pick which audio and video source the unit's local monitor shows, and writes that
 * choice into the shared EncoderLocalPreview settings object. The constructor fills both source
 * lists from the local input and output connectors reported by the information observer. It then
 * maps the stored settings back to list entries, so the lists must exist before GetAudioSelection
 * and GetVideoSelection run. Each later change, whether from a property setter, the
 * LocalPreviewSettingsChanged event or a new working copy, ends in UpdateLocalPreviewSettings. Two
 * sentinel entries, "no audio" and "all video inputs", open the lists and serve as fallbacks when
 * nothing matches.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;

using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Model used as the view model for working with settings inside local monitor device (LocalPreview item).
    /// </summary>
    public class LocalPreviewViewModel : BaseViewModel, IDisposable, ILocalPreviewViewModel
    {
        private readonly IPipelineService pipelineService;
        private readonly IDeviceService deviceService;

        private readonly IInformationObserver informationObserver;

        private ObservableCollection<IIOPortInfo> audioSources = new ObservableCollection<IIOPortInfo>();
        private IIOPortInfo audioSource;

        private ObservableCollection<IIOPortInfo> videoSources = new ObservableCollection<IIOPortInfo>();
        private IIOPortInfo videoSource;

        /// <summary>
        /// Sentinel instances: each is added once at the head of its list and is recognised later
        /// by comparing against these same objects.
        /// </summary>
        private NoInputIOPort noAudioInputSelection = new NoInputIOPort();
        private AllInputIOPort allVideoInputSelection = new AllInputIOPort();

        /// <summary>
        /// Replaced in the constructor by the observer's object, so edits made here land directly
        /// in the observer's settings.
        /// </summary>
        private EncoderLocalPreview localPreviewSettings = new EncoderLocalPreview();


        public LocalPreviewViewModel(IPipelineService pipelineService, ISettingsObserver settingsObserver, IInformationObserver informationObserver, IDeviceService deviceService)
            : base(settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.deviceService = deviceService;
            this.informationObserver = informationObserver;

            localPreviewSettings = SettingsObserver.LocalPreviewSetting;
            // Unsubscribed in Dispose; without that the observer would keep this view model alive
            // and keep calling it.
            SettingsObserver.LocalPreviewSettingsChanged += UpdateInformation;

            AddAudioSources();
            AddVideoSources();

            audioSource = GetAudioSelection();
            videoSource = GetVideoSelection();

            UpdateLocalPreviewSettings();
        }


        public ObservableCollection<IIOPortInfo> AudioSources
        {
            get { return audioSources; }
        }

        public bool AudioInInput
        {
            get { return localPreviewSettings.AudioInInput; }
        }

        public bool VideoInInput
        {
            get { return localPreviewSettings.VideoInInput; }
        }

        public IIOPortInfo AudioSource
        {
            get { return audioSource; }
            set
            {
                if (audioSource != value)
                {
                    audioSource = value;
                    // The setting is rewritten before the notification, so a handler reading the
                    // settings sees the new source.
                    UpdateLocalPreviewSettings();
                    OnPropertyChanged("AudioSource");
                }
            }
        }

        public ObservableCollection<IIOPortInfo> VideoSources
        {
            get { return videoSources; }
        }

        public IIOPortInfo VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != value)
                {
                    videoSource = value;
                    UpdateLocalPreviewSettings();
                    OnPropertyChanged("VideoSource");
                }
            }
        }

        public bool IsEnabled
        {
            get { return localPreviewSettings.IsEnabled; }
            set
            {
                if (localPreviewSettings.IsEnabled != value)
                {
                    localPreviewSettings.IsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public override void Dispose()
        {
            SettingsObserver.LocalPreviewSettingsChanged -= UpdateInformation;

            base.Dispose();
        }

        protected void UpdateLocalPreviewSettings()
        {
            IsEnabled = localPreviewSettings.IsEnabled;

            // With the sentinel chosen only IncludeAudio is cleared; AudioInputPortIndex and
            // AudioInInput keep their old values.
            if (audioSource == noAudioInputSelection)
                localPreviewSettings.IncludeAudio = false;
            else
            {
                localPreviewSettings.IncludeAudio = true;
                localPreviewSettings.AudioInputPortIndex = audioSource.PortIndex;
                // Every non-sentinel entry is a GenericIOPort built by AddAudioSources, which is
                // what makes this cast hold. The flag records direction because an input and an
                // output can share a port index.
                localPreviewSettings.AudioInInput = (audioSource as GenericIOPort).Direction == ConnectorsDirection.Input;
            }

            // Selecting all inputs stores VideoPortIndex -1, which GetVideoSelection maps back to
            // this sentinel. The preview mode depends on the unit's subsystem ID.
            if (videoSource == allVideoInputSelection)
            {
                if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoderDecoder)
                    localPreviewSettings.PreviewMode = EncoderLocalPreview.Mode.SplitScreenWithAudioUnavailable;
                else
                    localPreviewSettings.PreviewMode = EncoderLocalPreview.Mode.MultiviewCycle;

                localPreviewSettings.VideoPortIndex = -1;
            }
            else
            {
                localPreviewSettings.PreviewMode = EncoderLocalPreview.Mode.Single;
                localPreviewSettings.VideoPortIndex = videoSource.PortIndex;
                localPreviewSettings.VideoInInput = (videoSource as GenericIOPort).Direction == ConnectorsDirection.Input;
            }

            // The title and legend placement are rewritten on every update, so the title follows
            // the current friendly name.
            localPreviewSettings.Title = SettingsObserver.FriendlyName;
            localPreviewSettings.TitlePosition = EncoderLocalPreview.TextPosition.TopCenter;

            localPreviewSettings.VideoInputLegendPosition = EncoderLocalPreview.TextPosition.BotLeft;
        }

        /// <summary>
        /// Takes the new working copy's LocalPreview object, re-derives both selections from it and
        /// rewrites it before the base class handles the change. The source lists are not rebuilt
        /// here.
        /// </summary>
        protected override void WorkingCopySettingsChanged(Settings settings)
        {
            localPreviewSettings = settings.LocalPreview;

            audioSource = GetAudioSelection();
            videoSource = GetVideoSelection();

            UpdateLocalPreviewSettings();

            base.WorkingCopySettingsChanged(settings);
        }

        /// <summary>
        /// Re-derives both selections from the current localPreviewSettings field and normalises it
        /// again, without rebuilding the source lists.
        /// </summary>
        private void UpdateInformation(EncoderLocalPreview localPreview)
        {
            audioSource = GetAudioSelection();
            videoSource = GetVideoSelection();

            UpdateLocalPreviewSettings();
        }

        /// <summary>
        /// Returns the list entry that matches the stored audio settings, or the no-audio sentinel
        /// when audio is off or nothing matches. For example, AudioInputPortIndex 2 with
        /// AudioInInput false selects the local output with port 2, not input 2. The comparison
        /// reads as (Direction == Input) == AudioInInput.
        /// </summary>
        private IIOPortInfo GetAudioSelection()
        {
            IIOPortInfo audioSelection = null;
            if (localPreviewSettings.IncludeAudio)
            {
                if (localPreviewSettings.AudioInputPortIndex == -1)
                    audioSelection = AudioSources.FirstOrDefault(m => m is NoInputIOPort);
                else
                    audioSelection = AudioSources.FirstOrDefault(m => m.PortIndex == localPreviewSettings.AudioInputPortIndex && (m as GenericIOPort).Direction == ConnectorsDirection.Input == localPreviewSettings.AudioInInput);
            }

            if (audioSelection == null)
                audioSelection = noAudioInputSelection;

            return audioSelection;
        }

        /// <summary>
        /// Works like GetAudioSelection, but index -1 means the all-inputs sentinel, and any
        /// unmatched port index also falls back to it.
        /// </summary>
        private IIOPortInfo GetVideoSelection()
        {
            IIOPortInfo videoSelection = null;
            if (localPreviewSettings.VideoPortIndex == -1)
                videoSelection = VideoSources.FirstOrDefault(m => m is AllInputIOPort);
            else
                videoSelection = VideoSources.FirstOrDefault(m => m.PortIndex == localPreviewSettings.VideoPortIndex && (m as GenericIOPort).Direction == ConnectorsDirection.Input == localPreviewSettings.VideoInInput);

            if (videoSelection == null)
                videoSelection = allVideoInputSelection;

            return videoSelection;
        }

        /// <summary>
        /// Rebuilds the list in a fixed order: the no-audio sentinel, then local inputs, then local
        /// outputs. Connectors of any other type are skipped. Signal presence is queried for audio.
        /// Inputs are named by the settings observer, outputs by GetOutputPortName.
        /// </summary>
        private void AddAudioSources()
        {
            audioSources.Clear();

            audioSources.Add(noAudioInputSelection);

            // local video inputs
            for (int i = 0; i < informationObserver.InputCount; i++)
            {
                InputInformation info = informationObserver.InputInformation[i];
                if (info.Type == ConnectorsType.Local)
                {
                    GenericIOPort source = new GenericIOPort(null, info.PortIndex, SettingsObserver.GetConnectorName(info.PortIndex, info.Type, ConnectorsDirection.Input, string.Empty), informationObserver.IsSignalPresent(info.PortIndex, info.Type, AVCombination.Audio, ConnectorsDirection.Input), ConnectorsDirection.Input);
                    audioSources.Add(source);
                }
            }

            // local video outs
            for (int i = 0; i < informationObserver.OutputCount; i++)
            {
                OutputInformation info = informationObserver.OutputInformation[i];
                if (info.Type == ConnectorsType.Local)
                {
                    GenericIOPort source = new GenericIOPort(null, info.PortIndex, GetOutputPortName(info.PortIndex), informationObserver.IsSignalPresent(info.PortIndex, info.Type, AVCombination.Audio, ConnectorsDirection.Output), ConnectorsDirection.Output);
                    audioSources.Add(source);
                }
            }
        }

        /// <summary>
        /// Same construction as AddAudioSources, but headed by the all-inputs sentinel and checking
        /// video signal presence.
        /// </summary>
        private void AddVideoSources()
        {
            videoSources.Clear();

            videoSources.Add(allVideoInputSelection);

            // local video inputs
            for (int i = 0; i < informationObserver.InputCount; i++)
            {
                InputInformation info = informationObserver.InputInformation[i];
                if (info.Type == ConnectorsType.Local)
                {
                    GenericIOPort source = new GenericIOPort(null, info.PortIndex, SettingsObserver.GetConnectorName(info.PortIndex, info.Type, ConnectorsDirection.Input, string.Empty), informationObserver.IsSignalPresent(info.PortIndex, info.Type, AVCombination.Video, ConnectorsDirection.Input), ConnectorsDirection.Input);
                    videoSources.Add(source);
                }
            }

            // local video outs
            for (int i = 0; i < informationObserver.OutputCount; i++)
            {
                OutputInformation info = informationObserver.OutputInformation[i];
                if (info.Type == ConnectorsType.Local)
                {
                    GenericIOPort source = new GenericIOPort(null, info.PortIndex, GetOutputPortName(info.PortIndex), informationObserver.IsSignalPresent(info.PortIndex, info.Type, AVCombination.Video, ConnectorsDirection.Output), ConnectorsDirection.Output);
                    videoSources.Add(source);
                }
            }
        }

        /// <summary>
        /// Names a local output after the streamer that feeds it. For example, with two
        /// LocalVideoOut modules, sourceIndex 2 fails the bound check and gives an empty string.
        /// Otherwise the output's first upstream root module is looked up as a streamer. When there
        /// is none, a DummyStreamer supplies the name.
        /// </summary>
        private string GetOutputPortName(int sourceIndex)
        {
            string outputSourceModuleName = string.Empty;
            if (sourceIndex < pipelineService.GetModules(typeof(LocalVideoOut)).Count)
            {
                IModule localVideoOut = pipelineService.GetModules(typeof(LocalVideoOut)).FirstOrDefault(m => (m as LocalVideoOut).PortIndex == sourceIndex);

                List<IModule> rootModules = new List<IModule>();
                pipelineService.GetUpstreamRootModules(localVideoOut, rootModules);

                // get content source that corresponds to the local output
                IModule contentSource = rootModules[0];
                // see if this local output is in fact a streaming decoder
                IModule correspondingStreamerModule = NetReceiverHelper.GetCorrespondingStreamerModule(contentSource, pipelineService.Pipeline);

                // if content source is a streamer, use it and get it's friendly name. If none was found, create a dummy content source
                IModule cs = correspondingStreamerModule ?? new DummyStreamer();
                outputSourceModuleName = cs.GetStreamerFriendlyName();
            }

            return outputSourceModuleName;
        }


    }
}
