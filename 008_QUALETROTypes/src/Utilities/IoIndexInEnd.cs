/*
 * Upper I/O index bounds per role: 43 for encoders and 53 for decoders.
 */
using System.Text;

namespace QUALETRO.Types.Utilities
{
    public enum IoIndexInEnd
    {
        Encoder = 43,

        Decoder = 53
    }
}
