using System.Collections.Generic;
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes a processing source view-model to be exposed / used in the program
    /// </summary>
    public interface IProcessorSourceViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the source module.
        /// </summary>
        /// <value>The source module.</value>
        VideoProcessorSource SourceModule { get; set; }

        /// <summary>
        /// Gets the min frame rate divider.
        /// </summary>
        /// <value>The min frame rate divider.</value>
        int MinFrameRateDivider { get; }

        /// <summary>
        /// Gets the max frame rate divider.
        /// </summary>
        /// <value>The max frame rate divider.</value>
        int MaxFrameRateDivider { get; }

        /// <summary>
        /// Gets the minimum opacity percentage.
        /// </summary>
        /// <value>The minimum opacity percentage.</value>
        int MinOpacityPercentage { get; }

        /// <summary>
        /// Gets the maximum opacity percentage.
        /// </summary>
        /// <value>The maximum opacity percentage.</value>
        int MaxOpacityPercentage { get; }

        /// <summary>
        /// Gets the minimum brigness.
        /// </summary>
        /// <value>The minimum brigness.</value>
        int MinBrightness { get; }

        /// <summary>
        /// Gets the maximum brigness.
        /// </summary>
        /// <value>The maximum brigness.</value>
        int MaxBrightness { get; }

        /// <summary>
        /// Gets the minimum contrast.
        /// </summary>
        /// <value>The minimum contrast.</value>
        int MinContrast { get; }

        /// <summary>
        /// Gets the maximum contrast.
        /// </summary>
        /// <value>The maximum contrast.</value>
        int MaxContrast { get; }

        /// <summary>
        /// Gets the minimum hue.
        /// </summary>
        /// <value>The minimum hue.</value>
        int MinHue { get;}

        /// <summary>
        /// Gets the maximum hue.
        /// </summary>
        /// <value>The maximum hue.</value>
        int MaxHue { get; }

        /// <summary>
        /// Gets the minimum saturation.
        /// </summary>
        /// <value>The minimum saturation.</value>
        int MinSaturation { get; }

        /// <summary>
        /// Gets the maximum saturation.
        /// </summary>
        /// <value>The maximum saturation.</value>
        int MaxSaturation { get; }

        /// <summary>
        /// Gets the available sources.
        /// </summary>
        /// <value>The available sources.</value>
        List<IIOPortInfo> AvailableSources { get; }

        /// <summary>
        /// Gets or sets the selected source.
        /// </summary>
        /// <value>The selected source.</value>
        IIOPortInfo SelectedSource { get; set; }

        /// <summary>
        /// Gets or sets the destination region.
        /// </summary>
        /// <value>The destination region.</value>
        Rectangle DestinationRegion { get; set; }

        /// <summary>
        /// Gets or sets the scaling.
        /// </summary>
        /// <value>The scaling.</value>
        ScalingType Scaling { get; set; }

        /// <summary>
        /// Gets or sets the frame rate divider.
        /// </summary>
        /// <value>The frame rate divider.</value>
        int FrameRateDivider { get; set; }

        /// <summary>
        /// Gets or sets the source opacity.
        /// </summary>
        /// <value>The source opacity.</value>
        int SourceOpacityPercentage { get; set; }

        /// <summary>
        /// Gets or sets the brigness parameter.
        /// </summary>
        /// <value>The brigness.</value>
        int Brightness { get; set; }

        /// <summary>
        /// Gets or sets the contrast parameter.
        /// </summary>
        /// <value>The contrast.</value>
        int Contrast { get; set; }

        /// <summary>
        /// Gets or sets the saturation paramter.
        /// </summary>
        /// <value>The saturation.</value>
        int Saturation { get; set; }

        /// <summary>
        /// Gets or sets the hue paramter.
        /// </summary>
        /// <value>The hue.</value>
        int Hue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has multiple sources.
        /// </summary>
        /// <value><c>true</c> if this instance has multiple sources; otherwise, <c>false</c>.</value>
        bool HasMultipleSources { get; set; }

        /// <summary>
        /// Gets or sets the pivot.
        /// </summary>
        /// <value>The pivot.</value>
        Pivot Pivot { get; set; }

        /// <summary>
        /// Gets or sets the flip.
        /// </summary>
        /// <value>The flip.</value>
        Flip Flip { get; set; }

        /// <summary>
        /// Specifies the video mode
        /// </summary>
        VideoMode VideoMode { get; set; }

        /// <summary>
        /// Specifies the frame rate value in Hz
        /// </summary>
        double FrameRateNumber { get; set; }

        /// <summary>
        /// Specifies the frame rate letter
        /// </summary>
        string ScanTypeLetter { get; set; }

        /// <summary>
        /// Gets or sets the Z order for this source.
        /// </summary>
        /// <value>The Z order.</value>
        int ZOrder { get; set; }

        /// <summary>
        /// Gets or sets the cosmetic order for this source.
        /// </summary>
        /// <value>The cosmetic order.</value>
        int CosmeticOrder { get; set; }

        /// <summary>
        /// Gets or sets the cosmetic order string.
        /// </summary>
        /// <value>The cosmetic order string.</value>
        string CosmeticOrderString { get; set; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForSource InvalidProperties { get; set; }
    }
}
