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
    /// The StreamScheduler module settings.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api(Description = @"The StreamScheduler module settings.")]
    public partial class StreamSchedulerSettings : IEquatable<StreamSchedulerSettings>, IDeepCloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamSchedulerSettings"/> class.
        /// </summary>
        public StreamSchedulerSettings()
        {
            // Each instance takes the next value of a shared counter. Interlocked keeps the values
            // distinct across threads. The first instance gets 2 because the counter starts at 1.
            hash = Interlocked.Increment(ref lastHash);
        }

        #endregion
    }
}
