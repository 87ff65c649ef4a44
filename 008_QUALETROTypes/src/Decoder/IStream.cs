using System;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Marks a module that delivers a stream, so it may feed the input of a decoder.
    /// </summary>
    public interface IStream
    {
    }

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

    /// <summary>
    /// Content of a playlist item: a stream with its name and location that can be copied.
    /// </summary>
    public interface IStreamContent : IStreamIdentity, IDeepCloneable
    {
    }
}
