using System.Text;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// States of decoder streams.
    /// </summary>
    public enum StreamState
    {
        /// <summary>
        /// Streams that are not playing.
        /// </summary>
        Ready,

        /// <summary>
        /// Streams that are playing.
        /// </summary>
        Playing,

        /// <summary>
        /// Streams that are not receiving data or were lost for some other reason.
        /// </summary>
        Lost
    }
}
