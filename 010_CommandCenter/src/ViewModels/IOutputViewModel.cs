using CommandCenter.Data;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Timers;
using Timer = System.Timers.Timer;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes a processing source view-model to be exposed / used in the program
    /// </summary>
    public interface IOutputViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the minimum fixed latency value.
        /// </summary>
        /// <value>
        /// The minimum fixed latency value.
        /// </value>
        int MinFixedLatency { get; }

        /// <summary>
        /// Gets the maximum fixed latency value.
        /// </summary>
        /// <value>
        /// The maximum fixed latency value.
        /// </value>
        int MaxFixedLatency { get; }

        /// <summary>
        /// Gets or sets the reference input stream information.
        /// </summary>
        /// <value>The video source module.</value>
        StreamInformation ReferenceStreamInformation { get; set; }

        /// <summary>
        /// Gets or sets the on state (Linked to the Pause Button)change action.
        /// </summary>
        /// <value>The pause action.</value>
        Action OnStateChangeRequested { get; set; }

        /// <summary>
        /// Gets the width of the snapshot.
        /// </summary>
        /// <value>The width of the snapshot.</value>
        uint SnapshotWidth { get; }

        /// <summary>
        /// Gets the height of the snapshot.
        /// </summary>
        /// <value>The height of the snapshot.</value>
        uint SnapshotHeight { get; }

        /// <summary>
        /// Gets the module id.
        /// </summary>
        /// <value>The module id.</value>
        Guid ModuleId { get; }

        /// <summary>
        /// Gets or sets the proxy path.
        /// </summary>
        /// <value>The proxy path.</value>
        string ProxyPath { get; set; }


        /// <summary>
        /// Gets the preview URL.
        /// </summary>
        /// <value>The preview URL.</value>
        string PreviewURL { get; }

        /// <summary>
        /// Gets the supported video input formats.
        /// </summary>
        /// <value>The available pixel formats.</value>
        List<PixelFormat> AvailablePixelFormats { get; }

        /// <summary>
        /// Gets the AV Combination Modes
        /// </summary>
        /// <value>
        /// Supported Combinations
        /// </value>
        List<OutputCombination> AvailableContentTypeUsages { get; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForOutput InvalidProperties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is preview mode enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is preview mode enabled; otherwise, <c>false</c>.</value>
        bool EnablePreview { get; set; }

        /// <summary>
        /// Gets or sets the reference preview mode enabled state / proxy state
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is preview mode enabled; otherwise, <c>false</c>.
        /// </value>
        bool ReferenceEnablePreview { get; }

        /// <summary>
        /// Gets the port index.
        /// </summary>
        /// <value>The index of the port.</value>
        int PortIndex { get; }

        /// <summary>
        /// Specifies if a reference video signal is present
        /// </summary>
        bool IsSignalPresent { get; set; }

        /// <summary>
        /// Gets the current index for proxy on the display.
        /// </summary>
        int PreviewIndex { get; set; }

        /// <summary>
        /// Timer that triggers polling for IsSignalPresent
        /// </summary>
        Timer Timer { get; set; }

        /// <summary>
        /// To see if the timer has already started or not
        /// </summary>
        bool TimerStarted { get; set; }

        /// <summary>
        /// Gets or sets the name of the port.
        /// </summary>
        /// <value>The name of the port.</value>
        string PortName { get; set; }

        /// <summary>
        /// Gets or sets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        string FixedName { get; set; }

        /// <summary>
        /// Gets or sets the user action for preview mode.
        /// </summary>
        /// <value>The user action.</value>
        UserAction UserAction { get; set; }

        /// <summary>
        /// Gets the on / off state.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsEnabled { get; }

        /// <summary>
        /// Gets the Source Setting Pixel format
        /// </summary>
        PixelFormat PixelFormat { get; }
        /// <summary>
        /// Gets or sets the OutputMode/ Content Mode
        /// </summary>
        OutputCombination OutputMode { get; set; }
        /// <summary>
        /// Gets or sets the Video mode.
        /// </summary>
        VideoMode VideoMode { get; set; }
        /// <summary>
        /// Gets or sets the frame rate.
        /// </summary>
        double FrameRateNumber { get; set; }
        /// <summary>
        /// Gets or sets the scan letter.
        /// </summary>
        string ScanTypeLetter { get; set; }
        /// <summary>
        /// Gets or sets if Audio is present
        /// </summary>
        bool IsAudioPresent { get; set; }
        /// <summary>
        /// Gets or sets the Audio sampling rate.
        /// </summary>
        double AudioSamplingRate { get; set; }
        /// <summary>
        /// Gets or sets the Audio sample size.
        /// </summary>
        int AudioSampleSize { get; set; }
        /// <summary>
        /// Gets or sets if Audio is PCM Type
        /// </summary>
        bool AudioIsPCM { get; set; }
        /// <summary>
        /// Gets or sets the audio channel count.
        /// </summary>
        int AudioChannelCount { get; set; }
        /// <summary>
        /// Gets or sets if the audio is frequency fully compatible
        /// </summary>
        bool IsAudioFrequencyFullyCompatible { get; set; }

        /// <summary>
        /// Gets or sets a value that represents the HLS stream URL Path and Prefix
        /// </summary>
        /// <value>The input stream URL path.</value>
        string InputStreamURL { get; set; }

        /// <summary>
        /// Gets/Sets the output resolution.
        /// </summary>
        /// <value>
        /// The output resolution.
        /// </value>
        string OutputResolution { get; set; }

        /// <summary>
        /// Gets/Sets if the video format is interlaced.
        /// </summary>
        bool IsInterlaced { get; set; }

        /// <summary>
        /// Gets the list of supported output resolutions.
        /// </summary>
        /// <value>
        /// The supported output resolutions.
        /// </value>
        List<string> SupportedOuputResolutions { get; }

        /// <summary>
        /// Gets or set the output framerate module
        /// </summary>
        string OutputFramerateModule { get; set; }

        /// <summary>
        /// Gets or set the output resolution module
        /// </summary>
        string OutputResolutionModule { get; set; }

        /// <summary>
        /// Gets/sets the selected framerate family.
        /// </summary>
        /// <value>
        /// The selected framerate family.
        /// </value>
        FramerateFamilyForOutput SelectedFramerateFamily { get; set; }

        /// <summary>
        /// Gets streamers list.
        /// </summary>
        /// <value>
        /// The available streamers
        /// </value>
        List<IModule> Streamers { get; }

        /// <summary>
        /// Gets root Net receiver.
        /// This is a hack to be able to display the TS ID selector
        /// </summary>
        /// <value>
        /// The root Net receiver.
        /// </value>
        IModule RootNetReceiver { get; }

        /// <summary>
        /// Gets or sets the selected stream.
        /// </summary>
        /// <value>
        /// The selected stream.
        /// </value>
        IModule SelectedStream { get; set; }

        /// <summary>
        /// Gets the wrapped module
        /// </summary>
        /// <value>
        /// The module.
        /// </value>
        IModule Module { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates if vanc extraction is have to be disabled or not
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is vanc disabled]; otherwise, <c>false</c>.
        /// </value>
        bool IsVancDisabled { get; set; }

        /// <summary>
        /// Gets/Sets the input video characteristics
        /// </summary>
        VideoCharacteristics VideoCharacteristics { get; set; }

        /// <summary>
        /// Gets/Sets a value indicating whether [use fixed latency].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use fixed latency]; otherwise, <c>false</c>.
        /// </value>
        bool UseFixedLatency { get; set; }

        /// <summary>
        /// Gets/Sets the fixed latency.
        /// </summary>
        /// <value>
        /// The fixed latency.
        /// </value>
        int FixedLatency { get; set; }

        /// <summary>
        /// Gets/sets a value indicating whether followinput source configuration.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [follow input source]; otherwise, <c>false</c>.
        /// </value>
        bool FollowInputSource { get; set; }
        /// <summary>
        /// Manages the timer asynchronous.
        /// This function starts processing the snapshots
        /// and the polling timer if <c>isStarting</c>, else
        /// it stops the polling timer and free the resources
        /// for the preview.
        /// </summary>
        void ManageTimerAsync();

    }
}
