using System.Collections.Generic;
using QUALETRO.Types;
using CommandCenter.Data;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes a base view model for an encoding module
    /// </summary>
    public interface IEncoderViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the encoder module.
        /// </summary>
        /// <value>The encoder module.</value>
        QUALETRO.Types.Encoder EncoderModule { get; set; }

        /// <summary>
        /// Gets the min H264 frame size.
        /// </summary>
        /// <value>The min H264 frame size.</value>
        int MinFrameSize { get; }

        /// <summary>
        /// Gets the max H264 frame size.
        /// </summary>
        /// <value>The max H264 frame size.</value>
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
        /// Gets the maximum video encoder bitrate.
        /// </summary>
        /// <value>The maximum video encoder bitrate.</value>
        double MaxVideoEncoderBitrate { get; }

        /// <summary>
        /// Gets the minimum video encoder bitrate.
        /// </summary>
        /// <value>The minimum video encoder bitrate.</value>
        double MinVideoEncoderBitrate { get; }

        /// <summary>
        /// Gets the maximum video bitrate.
        /// </summary>
        /// <value>The maximum video bitrate.</value>
        double MaxVideoBitratePeak { get; }

        /// <summary>
        /// Gets the minimum video bitrate.
        /// </summary>
        /// <value>The minimum video bitrate.</value>
        double MinVideoBitratePeak { get; }

        /// <summary>
        /// Gets the minimum gop length.
        /// </summary>
        /// <value>The minimum gop length.</value>
        int MinGopLength { get; }

        /// <summary>
        /// Gets the maximum gop length.
        /// </summary>
        /// <value>The maximum gop length.</value>
        int MaxGopLength { get; }

        /// <summary>
        /// Gets the minimum P frame interval.
        /// </summary>
        /// <value>The minimum P frame interval.</value>
        int MinPFrameInterval { get; }

        /// <summary>
        /// Gets the maximum P frame interval.
        /// </summary>
        /// <value>The maximum P frame interval.</value>
        int MaxPFrameInterval { get; }

        /// <summary>
        /// Gets the minimum qp boundary.
        /// </summary>
        /// <value>The minimum qp boundary.</value>
        int MinQPBoundary { get; }

        /// <summary>
        /// Gets the maximum qp boundary.
        /// </summary>
        /// <value>The maximum qp boundary.</value>
        int MaxQPBoundary { get; }

        /// <summary>
        /// Gets the minimum audio bitrate.
        /// </summary>
        /// <value>The minimum audio bitrate.</value>
        int MinAudioBitrate { get; }

        /// <summary>
        /// Gets the maximum audio bitrate.
        /// </summary>
        /// <value>The maximum audio bitrate.</value>
        int MaxAudioBitrate { get; }

        /// <summary>
        /// Gets the supported video input formats.
        /// </summary>
        /// <value>The available pixel formats.</value>
        List<PixelFormat> AvailablePixelFormats { get; }

        /// <summary>
        /// Gets the supported cabac modes.
        /// </summary>
        /// <value>The available cabac modes.</value>
        List<VideoEncodingMode> AvailableVideoEncodingModes { get; }

        /// <summary>
        /// Gets the supported video encoding profiles
        /// </summary>
        /// <value>The available video encoding profiles.</value>
        List<VideoEncodingProfile> AvailableVideoEncodingProfiles { get; }

        /// <summary>
        /// Gets the supported AAC profiles
        /// </summary>
        /// <value>The available audio profiles.</value>
        List<AACProfile> AvailableAudioProfiles { get; }

        /// <summary>
        /// Gets the supported AAC quality levels
        /// </summary>
        /// <value>The available audio qualities.</value>
        List<AACQualityLevel> AvailableAudioQualities { get; }

        /// <summary>
        /// Gets the supported AAC stream formats
        /// </summary>
        /// <value>The available audio stream formats.</value>
        List<AACStreamFormat> AvailableAudioStreamFormats { get; }

        /// <summary>
        /// Gets the available content type usages
        /// </summary>
        /// <value>
        /// The available content type usages.
        /// </value>
        List<AVCombination> AvailableContentTypeUsages { get; }

        /// <summary>
        /// Gets or sets the width of the effective.
        /// </summary>
        /// <value>The width of the effective.</value>
        int EffectiveWidth { get; set; }

        /// <summary>
        /// Gets or sets the height of the effective.
        /// </summary>
        /// <value>The height of the effective.</value>
        int EffectiveHeight { get; set; }

        /// <summary>
        /// Gets or sets the effective pixel format.
        /// </summary>
        /// <value>The effective pixel format.</value>
        PixelFormat EffectivePixelFormat { get; set; }

        /// <summary>
        /// Gets or sets the effective frame rate.
        /// </summary>
        /// <value>The effective frame rate.</value>
        double EffectiveFrameRate { get; set; }

        /// <summary>
        /// Gets or sets the effective scan letter.
        /// </summary>
        /// <value>The effective scan letter.</value>
        string EffectiveScanLetter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use frame size].
        /// </summary>
        /// <value><c>true</c> if [use frame size]; otherwise, <c>false</c>.</value>
        bool UseFrameSize { get; set; }

        /// <summary>
        /// Gets or sets the size of the frame.
        /// </summary>
        /// <value>The size of the frame.</value>
        Size FrameSize { get; set; }

        /// <summary>
        /// Gets or sets the scaling.
        /// </summary>
        /// <value>The scaling.</value>
        ScalingType Scaling { get; set; }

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
        /// Gets or sets a value indicating whether [use pixel format].
        /// </summary>
        /// <value><c>true</c> if [use pixel format]; otherwise, <c>false</c>.</value>
        bool UsePixelFormat { get; set; }

        /// <summary>
        /// Gets or sets the pixel format.
        /// </summary>
        /// <value>The pixel format.</value>
        PixelFormat PixelFormat { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [force cabac].
        /// </summary>
        /// <value><c>true</c> if [force cabac]; otherwise, <c>false</c>.</value>
        bool ForceCAVLC { get; set; }
 
        /// <summary>
        /// Gets or sets the target avarage video bitrate.
        /// </summary>
        /// <value>The target video bitrate.</value>
        double VideoTargetBitrate { get; set; }

        /// <summary>
        /// Gets or sets the video coding profile.
        /// </summary>
        /// <value>The video coding profile.</value>
        VideoEncodingProfile VideoProfile { get; set; }

        /// <summary>
        /// Gets or sets the i frame interval.
        /// </summary>
        /// <value>The i frame interval.</value>
        int IFrameInterval { get; set; }

        /// <summary>
        /// Gets or sets the p frame interval.
        /// </summary>
        /// <value>The p frame interval.</value>
        int PFrameInterval { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [force video encoding mode].
        /// </summary>
        /// <value><c>true</c> if [force video encoding mode]; otherwise, <c>false</c>.</value>
        bool ForceVideoEncodingMode { get; set; }

        /// <summary>
        /// Gets or sets the video encoding mode.
        /// </summary>
        /// <value>The video encoding mode.</value>
        VideoEncodingMode VideoEncodingMode { get; set; }

        /// <summary>
        /// Gets or sets the minimum QP boundary.
        /// </summary>
        /// <value>The minimum QP boundary.</value>
        int QPMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum QP boundary.
        /// </summary>
        /// <value>The maximum QP boundary.</value>
        int QPMax { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow frame skipping].
        /// </summary>
        /// <value><c>true</c> if [allow frame skipping]; otherwise, <c>false</c>.</value>
        bool AllowFrameSkipping { get; set; }

        /// <summary>
        /// Gets or sets the bitrate control.
        /// </summary>
        /// <value>The bitrate control.</value>
        BitrateControl BitrateControl { get; set; }

        /// <summary>
        /// Gets or sets the video bitrate.
        /// </summary>
        /// <value>The video bitrate.</value>
        double VideoMaxBitrate { get; set; }

        /// <summary>
        /// Gets or sets the level for 60 FPS.
        /// </summary>
        /// <value>The level H264 for 60 FPS.</value>
        LevelH264 LevelH264For60Fps { get; set; }

        /// <summary>
        /// Gets or sets the level for 30 FPS.
        /// </summary>
        /// <value>The level H264 for 30 FPS.</value>
        LevelH264 LevelH264For30Fps { get; set; }

        /// <summary>
        /// Gets or sets the level for 50 FPS.
        /// </summary>
        /// <value>The level H264 for 50 FPS.</value>
        LevelH264 LevelH264For50Fps { get; set; }

        /// <summary>
        /// Gets or sets the level for 25 FPS.
        /// </summary>
        /// <value>The level H264 for 25 FPS.</value>
        LevelH264 LevelH264For25Fps { get; set; }

        /// <summary>
        /// Gets or sets the current h264 level.
        /// </summary>
        /// <value>The current H264 level.</value>
        LevelH264 CurrentH264Level { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is current H264 level known].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is current H264 level known]; otherwise, <c>false</c>.
        /// </value>
        bool IsCurrentH264LevelKnown { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has audio source upstream.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has audio source upstream; otherwise, <c>false</c>.
        /// </value>
        bool HasAudioSourceUpstream { get; set; }

        /// <summary>
        /// Gets or sets the content types usage.
        /// </summary>
        /// <value>
        /// The content types usage.
        /// </value>
        AVCombination ContentTypesUsage { get; set; }

        /// <summary>
        /// Gets or sets the audio bitrate.
        /// </summary>
        /// <value>The audio bitrate.</value>
        int AudioBitrate { get; set; }

        /// <summary>
        /// Gets or sets the audio profile.
        /// </summary>
        /// <value>The audio profile.</value>
        AACProfile AudioProfile { get; set; }

        /// <summary>
        /// Gets or sets the audio quality level.
        /// </summary>
        /// <value>The audio quality level.</value>
        AACQualityLevel AudioQualityLevel { get; set; }

        /// <summary>
        /// Gets or sets the audio stream format.
        /// </summary>
        /// <value>The audio stream format.</value>
        AACStreamFormat AudioStreamFormat { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use audio temporal noise shaping].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use audio temporal noise shaping]; otherwise, <c>false</c>.
        /// </value>
        bool UseAudioTemporalNoiseShaping { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is audio bitrate overridden.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is audio bitrate overridden; otherwise, <c>false</c>.
        /// </value>
        bool IsAudioBitrateOverriden { get; set; }

        /// <summary>
        /// Gets or sets the audio bitrate override.
        /// </summary>
        /// <value>
        /// The audio bitrate override.
        /// </value>
        int AudioBitrateOverride { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is audio profile overridden.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is audio profile overridden; otherwise, <c>false</c>.
        /// </value>
        bool IsAudioProfileOverridden { get; set; }

        /// <summary>
        /// Gets or sets the audio profile override.
        /// </summary>
        /// <value>
        /// The audio profile override.
        /// </value>
        AACProfile AudioProfileOverride { get; set; }

        /// <summary>
        /// Gets or sets the automatically selected compatible audio bitrate.
        /// </summary>
        /// <value>
        /// The compatible audio bitrate.
        /// </value>
        int CompatibleAudioBitrate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is audio bitrate compatible with input.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is audio bitrate compatible with input; otherwise, <c>false</c>.
        /// </value>
        bool IsAudioBitrateCompatibleWithInput { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is audio profile compatible with input.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is audio profile compatible with input; otherwise, <c>false</c>.
        /// </value>
        bool IsAudioProfileCompatibleWithInput { get; set; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForEncoder InvalidProperties { get; set; }

        /// <summary>
        /// Gets or sets the warning properties.
        /// </summary>
        /// <value>
        /// The warning properties.
        /// </value>
        WarningPropertyForEncoder WarningProperties { get; set; }

        /// <summary>
        /// Get/Set the boolean that indicates the PCM format mode
        /// </summary>
        bool EnablePCMMode { get; set; }

        /// <summary>
        /// Get/Set the PCM pair count
        /// </summary>
        int PCMPairCount { get; set; }

    }
}
