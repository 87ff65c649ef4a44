using QUALETRO.Types.Extensions;

namespace QUALETRO.Types
{
    /// <summary>
    /// Video encoder mode.
    /// </summary>
    public enum VideoEncodingMode
    {
        /// <summary>
        /// Undefined is 0, the default. RateControlLowLatency and RateControlMedLatency share the
        /// same display text.
        /// </summary>
        [EnumValue("Undefined")]
        Undefined,

        /// <summary>
        /// Optimized for lowest latency video on a network dedicated to encoding and decoding.
        /// </summary>
        [EnumValue("Optimized for low latency")]
        RateControlLowLatency,

        /// <summary>
        /// Display text used when the desktop rate control mode is shown.
        /// </summary>
        [EnumValue("Desktop")]
        RateControlDesktop,

        /// <summary>
        /// Used for highest image quality on all networks but with increased latency.
        /// </summary>
        [EnumValue("Favor image quality")]
        RateControlHighQuality,

        /// <summary>
        /// Used for low latency but with some image quality degradation.
        /// </summary>
        [EnumValue("Optimized for low latency")]
        RateControlMedLatency,
        CAVLC_3,
        Artificial_Main_2,
        Artificial_Main_1,
        Normal_Main_0,
        IBP,
    }
}
