using System;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Interface of decoder streams.
    /// </summary>
    public interface IStreamItem : IStream, IDeepCloneable
    {
        /// <summary>
        /// User friendly name derived from url of the stream.
        /// </summary>
        string FriendlyName { get; }

        /// <summary>
        /// Stream location. FriendlyName is derived from it.
        /// </summary>
        Uri Uri { get; }
    }

    /// <summary>
    /// Name and location of a stream, without its state or copy behaviour.
    /// </summary>
    public interface IStreamIdentity
    {
        /// <summary>
        /// User friendly name derived from url of the stream.
        /// </summary>
        string FriendlyName { get; }

        Uri Uri { get; }
    }
}
