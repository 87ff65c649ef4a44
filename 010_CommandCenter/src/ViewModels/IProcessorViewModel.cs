using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes the processor view-model
    /// </summary>
    public interface IProcessorViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the processor module.
        /// </summary>
        /// <value>The processor module.</value>
        AVProcessor ProcessorModule { get; set; }
        /// <summary>
        /// Gets the min processing frame size.
        /// </summary>
        /// <value>The min processing frame size.</value>
        int MinFrameSize { get; }

        /// <summary>
        /// Gets the max processing frame size.
        /// </summary>
        /// <value>The max processing frame size.</value>
        int MaxFrameSize { get; }

        /// <summary>
        /// Gets the frame width increment.
        /// </summary>
        /// <value>The frame width increment.</value>
        int FrameWidthIncrement { get; }

        /// <summary>
        /// Gets the frame height increment.
        /// </summary>
        /// <value>The frame height increment.</value>
        int FrameHeightIncrement { get; }

        /// <summary>
        /// Gets the audio sources.
        /// </summary>
        /// <value>The audio sources.</value>
        ObservableCollection<IIOPortInfo> AudioSources { get; }

        /// <summary>
        /// Gets the list of supported frame rates.
        /// </summary>
        /// <value>The available frame rates.</value>
        List<FrameRate> AvailableFrameRates { get; }

        /// <summary>
        /// Gets the supported video input formats.
        /// </summary>
        /// <value>The available pixel formats.</value>
        List<PixelFormat> AvailablePixelFormats { get; }

        /// <summary>
        /// Tells the page whether the frame rate, pixel format and frame size can be edited for
        /// this processor.
        /// </summary>
        bool AreVideoSettingsAdjustable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is single source.
        /// </summary>
        /// <value><c>true</c> if this instance is single source; otherwise, <c>false</c>.</value>
        bool IsSingleSource { get; set; }

        /// <summary>
        /// Gets a value indicating whether [is layout list 4x 3].
        /// </summary>
        /// <value><c>true</c> if [is layout list 4x 3]; otherwise, <c>false</c>.</value>
        bool IsLayoutList4x3 { get; }

        /// <summary>
        /// Gets or sets the audio source for the processor.
        /// </summary>
        /// <value>The audio source.</value>
        IIOPortInfo AudioSource { get; set; }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>The color of the background.</value>
        ArgbPixel BackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the frame rate.
        /// </summary>
        /// <value>The frame rate.</value>
        FrameRate FrameRate { get; set; }

        /// <summary>
        /// Gets or sets the backplane pixel format.
        /// </summary>
        /// <value>The pixel format.</value>
        PixelFormat PixelFormat { get; set; }

        /// <summary>
        /// Gets or sets the size of the backplane.
        /// </summary>
        /// <value>The size of the frame.</value>
        Size FrameSize { get; set; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForProcessor InvalidProperties { get; set; }

        /// <summary>
        /// Gets or sets the warning properties.
        /// </summary>
        /// <value>The warning properties.</value>
        WarningPropertyForProcessor WarningProperties { get; set; }

        /// <summary>
        /// Gets or sets the selected layout.
        /// </summary>
        /// <value>The selected layout.</value>
        ProcessorSourceLayout SelectedLayout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [continue streaming on no signal].
        /// </summary>
        /// <value>
        /// <c>true</c> if [continue streaming on no signal]; otherwise, <c>false</c>.
        /// </value>
        bool ContinueStreamingOnSignalLost { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in test mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in test mode; otherwise, <c>false</c>.
        /// </value>
        bool TestMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is Logo enabled.
        /// </summary>
        bool EnableLogo { get; set; }

        /// <summary>
        /// Gets or sets the size of the logo.
        /// </summary>
        Size LogoSize { get; set; }

        /// <summary>
        /// Gets or sets the position of the logo.
        /// </summary>
        Position LogoPosition { get; set; }

        /// <summary>
        /// Gets or sets the name of the selected logo.
        /// </summary>
        string SelectedLogo { get; set; }

    }
}
