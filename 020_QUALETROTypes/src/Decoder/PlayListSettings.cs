using System;
using System.Text;

using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using ServiceStack;
using System.Threading;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// The PlayList module settings.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api(Description = @"The PlayList module settings.")]
    public partial class PlayListSettings : IEquatable<PlayListSettings>, IDeepCloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayListSettings"/> class.
        /// </summary>
        public PlayListSettings()
        {
            // Each instance takes the next value of a shared counter. Interlocked keeps the values
            // distinct when instances are created on several threads. The first instance gets 2
            // because the counter starts at 1.
            hash = Interlocked.Increment(ref lastHash);
        }

        #endregion
    }
}
