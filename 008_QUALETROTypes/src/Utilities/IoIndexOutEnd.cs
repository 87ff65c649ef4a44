/*
 * Gives Encoder and Decoder fixed integer end values, 51 and 57.
 */
namespace QUALETRO.Types.Utilities
{
    public enum IoIndexOutEnd
    {
        Encoder = 51,
        Decoder = 57,
    }
}
