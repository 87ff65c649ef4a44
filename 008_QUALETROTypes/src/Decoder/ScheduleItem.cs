/*
 * Describes one scheduled stream entry: a stream item plus start and end intervals, both zero by
 * default. It offers equality, hashing, a text form and a deep clone over these three fields.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class ScheduleItem : IEquatable<ScheduleItem>, IDeepCloneable
    {
        public ScheduleItem()
        {
            StartInterval = TimeSpan.FromSeconds(0);
            EndInterval = TimeSpan.FromSeconds(0);
        }

        #region Data Members

        [DataMember]
        public IStreamItem StreamItem { get; set; }
        [DataMember]
        public TimeSpan StartInterval { get; set; }
        [DataMember]
        public TimeSpan EndInterval { get; set; }
        #endregion

        #region IEquatble Implementation

        public static bool operator ==(ScheduleItem left, ScheduleItem right) { return left?.Equals(right) ?? (object)right == null; }
        public static bool operator !=(ScheduleItem left, ScheduleItem right) { return !(left == right); }
        public override bool Equals(Object obj) { return Equals(obj as ScheduleItem); }
        public bool Equals(ScheduleItem other)
        {
            if ((object)other == null) return false;
            if ((object)this == (object)other) return true;
            if (GetType() != other.GetType()) return false;

            // StreamItem is typed as an interface, so == here is reference equality. Two items
            // match only when they share the same StreamItem object or both have none, even if two
            // distinct stream items would compare equal.
            return StreamItem == other.StreamItem && StartInterval == other.StartInterval && EndInterval == other.EndInterval;
        }
        public override int GetHashCode()
        {
            // Using the StreamItem's own hash stays consistent with the reference check above,
            // since the same object always gives the same hash.
            int hash = StreamItem?.GetHashCode() ?? 0;
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + StartInterval.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + EndInterval.GetHashCode();
            return hash;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, " StreamItem = {0}, StartInterval = {1}, EndInterval = {2}",
                                         StreamItem?.ToString() ?? "None", StartInterval.ToString(), EndInterval.ToString());
        }
        #endregion

        #region IDeepCloneable Implementation
        public virtual object DeepClone()
        {
            return DeepClone(new ScheduleItem());
        }
        protected ScheduleItem DeepClone(ScheduleItem obj)
        {
            if (obj == null) return null;

            // The clone gets its own copy of the stream item. Null stays null, as does a clone
            // that isn't an IStreamItem.
            obj.StreamItem = StreamItem?.DeepClone() as IStreamItem;
            obj.StartInterval = StartInterval;
            obj.EndInterval = EndInterval;

            return obj;
        }
        #endregion
    }
}
