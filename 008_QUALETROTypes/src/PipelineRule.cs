/*
 * Names the rule a pipeline breaks: structure checks on module IDs, references and collections,
 * then required modules, source limits and format limits.
 */
namespace QUALETRO.Types
{
    /// <summary>
    /// Pipeline violation rule enumeration.
    /// </summary>
    public enum PipelineRule
    {
        /// <summary>
        /// Values are explicit, 0 to 16, so each rule keeps a fixed numeric code.
        /// </summary>
        UniqueModuleID = 0,

        UniqueCapturePort = 1,

        AllModulesReferenced = 2,

        NoNullModuleCollection = 3,

        NoNullReferenceInModuleCollection = 4,

        RespectsConnectionConstraints = 5,

        NeedsCapture = 6,

        NeedsAVProcessor = 7,

        NeedsAtLeastOneProcessorSource = 8,

        VideoProcessorSourceNeedsCapture = 9,

        NeedsEncoder = 10,

        NeedsRecorderOrStreamer = 11,

        AudioProcessorSourceNeedsCapture = 12,

        NoMoreThanOneAudioProcessorSource = 13,

        VideoCapturePixelFormatAllowed = 14,

        IFrameIntervalTooHighForFmp4Option = 15,

        ModuleBlockedBySubSystemID = 16
    }
}
