/*
 * Pixel formats, with display labels through EnumValue on the YUV entries; values 5 to 7 are
 * unused.
 */
using QUALETRO.Types.Extensions;

namespace QUALETRO.Types
{
    public enum PixelFormat
    {
        /// <summary>
        /// Negative, so default(PixelFormat), which is 0, is YUV420_8bits rather than Unknown.
        /// </summary>
        Unknown   = -1,

        [EnumValue("YUV 4:2:0 8-bits")]
        YUV420_8bits = 0,

        [EnumValue("YUV 4:2:2 8-bits")]
        YUV422_8bits = 1,

        [EnumValue("YUV 4:4:4 8-bits")]
        YUV444_8bits = 2,
        
        [EnumValue("YUV 4:2:0 10-bits")]
        YUV420_10bits = 3,
        
        [EnumValue("YUV 4:2:2 10-bits")]
        YUV422_10bits = 4,
        
        [EnumValue("YUV 4:0:0 8-bits")]
        YUV400_8bits = 8,
        
        [EnumValue("YUV 4:0:0 10-bits")]
        YUV400_10bits = 9,
        /// <summary>
        /// From here on, entries carry no display label.
        /// </summary>
        UYVY = 10,
        YCbCr444_10bit = 11,
        UHD2160 = 12,
        Agnostic = 13,
    }
}
