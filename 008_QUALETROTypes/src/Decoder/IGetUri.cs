using System;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Provides the uri of an item.
    /// </summary>
    public interface IGetUri
    {
        /// <summary>
        /// Location of the item.
        /// </summary>
        Uri Uri { get; }
    }
}
