using System;
using System.Collections.Generic;
using CommandCenter.ViewModels;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// View-model for one capture input port, exposing its detected signal, video format, audio
    /// characteristics and preview state to the console.
    /// </summary>
    public interface ICaptureViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the supported video input formats.
        /// </summary>
        /// <value>The available pixel formats.</value>
        List<PixelFormat> AvailablePixelFormats { get; }

        /// <summary>
        /// Gets the port index.
        /// </summary>
        /// <value>The index of the port.</value>
        int PortIndex { get; }

        /// <summary>
        /// Specifies if a video signal is present
        /// </summary>
        bool IsSignalPresent { get; set; }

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
        /// Gets or sets a value indicating whether this instance is preview mode enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is preview mode enabled; otherwise, <c>false</c>.</value>
        bool IsPreviewModeEnabled { get; }

        /// <summary>
        /// Gets or sets the width of the snapshot.
        /// </summary>
        /// <value>The width of the snapshot.</value>
        uint SnapshotWidth { get; }

        /// <summary>
        /// Gets or sets the height of the snapshot.
        /// </summary>
        /// <value>The height of the snapshot.</value>
        uint SnapshotHeight { get; }

        /// <summary>
        /// Gets the preview URL.
        /// </summary>
        /// <value>The preview URL.</value>
        string PreviewURL { get; }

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
        /// The members below describe the detected input format, which is kept next to the port
        /// state so the page can show what the signal carries.
        /// </summary>
        PixelFormat PixelFormat { get; set; }
        VideoMode VideoMode { get; set; }
        double FrameRateNumber { get; set; }
        string ScanTypeLetter { get; set; }
        bool IsAudioPresent { get; set; }
        bool IsAudioCompatible { get; set; }
        /// <summary>
        /// AudioSamplingRate is a double, so a fractional sampling rate can be held without
        /// rounding.
        /// </summary>
        double AudioSamplingRate { get; set; }
        int AudioSampleSize { get; set; }
        bool AudioIsPCM { get; set; }
        int AudioChannelCount { get; set; }
        bool IsAudioFrequencyFullyCompatible { get; set; }
        /// <summary>
        /// Per-port audio capture settings are exposed through a separate view-model rather than as
        /// flat properties here.
        /// </summary>
        IAudioCaptureViewModel AudioCaptureViewModel { get; }
        bool EnablePreview { get; set; }
        /// <summary>
        /// ModuleId identifies the module behind this port, and ProxyPath sits beside it as the
        /// path of the preview proxy.
        /// </summary>
        Guid ModuleId { get; }
        string ProxyPath { get; set; }
    }
}
