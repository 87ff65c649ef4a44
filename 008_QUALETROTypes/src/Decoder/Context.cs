/*
 * Bundles a MarkMap, information, settings, new log messages and statistics into one serializable
 * unit. It compares, hashes and deep-clones that unit member by member. Equality and the hash use
 * the first four members and leave out Statistics. Cloning clones every member, including
 * Statistics, through DeepCloneInferred.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using QUALETRO.Types.Decoder.ContextDetails;
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class Context : IEquatable<Context>, IDeepCloneable
    {
        [DataMember(IsRequired = true)]
        public MarkMap MarkMap { get; set; }

        [DataMember(IsRequired = false)]
        public ContextDetails.Information Info { get; set; }
        [DataMember(IsRequired = false)]
        public ContextDetails.Settings Settings { get; set; }
        [DataMember(IsRequired = false)]
        public LogMessage[] NewLogs { get; set; }
        [DataMember]
        public ContextDetails.Statistics Statistics { get; set; }

        #region Equality

        /// <summary>
        /// If left is null, the result is true only when right is null as well. Otherwise the
        /// result is left.Equals(right).
        /// </summary>
        public static bool operator ==(Context left, Context right) => left?.Equals(right) ?? (object)right == null;

        public static bool operator !=(Context left, Context right) => !(left == right);

        public bool Equals(Context other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // MarkMap and NewLogs must hold equal elements in the same order, and a null
            // collection matches only another null. Info and Settings are compared through their
            // own == operators.
            return (MarkMap == null ? other.MarkMap == null : other.MarkMap != null && MarkMap.SequenceEqual(other.MarkMap))
                && Info == other.Info
                && Settings == other.Settings
                && (NewLogs == null ? other.NewLogs == null : other.NewLogs != null && NewLogs.SequenceEqual(other.NewLogs));
        }

        public override bool Equals(object obj) => Equals(obj as Context);

        public override int GetHashCode()
        {
            var hashCodeBuilder = new HashCodeBuilder();
            hashCodeBuilder.Add(MarkMap);
            hashCodeBuilder.Add(Info);
            hashCodeBuilder.Add(Settings);
            // NewLogs is a LogMessage array, so this call binds to Add(object[]), which hashes
            // each message in order and keeps the hash in step with the ordered comparison.
            hashCodeBuilder.Add(NewLogs);
            // The builder converts implicitly to its accumulated int.
            return hashCodeBuilder;
        }

        #endregion

        public object DeepClone()
        {
            if (this == null) return null;

            var clone = new Context();
            // DeepCloneInferred returns null for a null member, otherwise that member's own
            // DeepClone cast back to its type.
            clone.MarkMap = MarkMap?.DeepCloneInferred();
            clone.Info = Info?.DeepCloneInferred();
            clone.Settings = Settings?.DeepCloneInferred();
            clone.Statistics = Statistics?.DeepCloneInferred();
            // Builds a new array of cloned messages; null entries stay null and the order is kept.
            clone.NewLogs = NewLogs?.Select(m => (LogMessage)m?.DeepCloneInferred())
                .ToArray();
            return clone;
        }
    }
}
