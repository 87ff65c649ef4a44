/*
 * Gives Encoder and Decoder start values, 44 and 54, below their IoIndexOutEnd values.
 */
namespace QUALETRO.Types.Utilities
{
    public enum IoIndexOutStart
    {
        Encoder = 44,
        Decoder = 54,
    }
}
