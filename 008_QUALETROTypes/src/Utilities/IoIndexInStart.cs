/*
 * Starting I/O indexes per role: 40 for encoders and 46 for decoders.
 */
using System.Text;

namespace QUALETRO.Types.Utilities
{
    public enum IoIndexInStart
    {
        Encoder = 40,

        Decoder = 46
    }
}
