/*
 * The media kinds a decoder input can be: two MP4 variants, raw H264, JPEG or PNG.
 */
namespace QUALETRO.Types.Decoder
{
    public enum FileType
    {
        MP4,

        FragmentedMP4,

        H264,

        JPEG,

        PNG
    }
}
