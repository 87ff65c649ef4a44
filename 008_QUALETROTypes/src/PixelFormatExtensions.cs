/*
 * Ranks pixel formats by a numeric score so that one format can be compared against a reference
 * format.
 */
namespace QUALETRO.Types
{
    /// <summary>
    /// Extension methods PixelFormat enums.
    /// </summary>
    public static class PixelFormatExtensions
    {
        public static bool IsPixelFormatSubOptimal(this PixelFormat format, PixelFormat referenceFormat)
        {
            // Returns true only when format scores strictly higher than referenceFormat, so equal
            // formats give false. Example: YUV422_8bits (0x2500) against YUV420_10bits (0x2401)
            // gives true, because the chroma base outweighs the bit-depth bit.
            var referenceScore = GetPixelFormatScore(referenceFormat);
            var score = GetPixelFormatScore(format);
            return referenceScore < score;
        }

        /// <summary>
        /// Get bit masked pixel format score for comparison.
        /// </summary>
        private static int GetPixelFormatScore(PixelFormat format)
        {
            var formatBase = 0;
            var bitDepth = 0;
            switch (format)
            {
                case PixelFormat.YUV400_8bits:
                    formatBase = 0x2000;
                    bitDepth = 0;
                    break;
                case PixelFormat.YUV400_10bits:
                    formatBase = 0x2000;
                    bitDepth = 1;
                    break;
                case PixelFormat.YUV420_8bits:
                    formatBase = 0x2400;
                    bitDepth = 0;
                    break;
                case PixelFormat.YUV420_10bits:
                    formatBase = 0x2400;
                    bitDepth = 1;
                    break;
                case PixelFormat.YUV422_8bits:
                    formatBase = 0x2500;
                    bitDepth = 0;
                    break;
                case PixelFormat.YUV422_10bits:
                    formatBase = 0x2500;
                    bitDepth = 1;
                    break;
                case PixelFormat.YUV444_8bits:
                    formatBase = 0x2A00;
                    bitDepth = 0;
                    break;
                case PixelFormat.Unknown:
                default:
                    break;
            }

            // The base uses the upper bits and the bit depth uses only bit 0, so OR never mixes
            // them. For example, YUV420_10bits is 0x2400 | 1 = 0x2401. Unknown and any unlisted
            // value score 0, below every listed format.
            return formatBase | bitDepth;
        }
    }
}
