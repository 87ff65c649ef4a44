/*
 * Defines a scheduler module holding an ordered list of ScheduleItem entries, a fallback stream
 * item and a delay before that fallback starts. Its output link may point only to an AVDecoder.
 * Equality compares the base module state, the schedule item by item, the fallback item and the
 * delay. The hash folds in each schedule entry, the fallback and the delay, and DeepClone copies
 * the schedule and fallback deeply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;
using QUALETRO.Types.Decoder.Extensions;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class StreamScheduler : ModuleBase<StreamSchedulerSettings>, IOutModule, IEquatable<StreamScheduler>, IStream
    {
        /// <summary>
        /// Starts with an empty schedule, no fallback item and a zero fallback delay.
        /// </summary>
        public StreamScheduler()
        { 
            ScheduleList = new List<ScheduleItem>();
            FallbackStartDelay = TimeSpan.FromSeconds(0);
        }

        #region Data Members

        [DataMember]
        public IModule Out { get; set; }
        [DataMember]
        public List<ScheduleItem> ScheduleList { get; set; }
        [DataMember]
        public IStreamItem FallbackStreamItem { get; set; }
        [DataMember]
        public TimeSpan FallbackStartDelay { get; set; }

        #endregion

        #region IEquatble Implemenation

        public static bool operator ==(StreamScheduler left, StreamScheduler right) { return left?.Equals(right) ?? (object)right == null; }
        public static bool operator !=(StreamScheduler left, StreamScheduler right) { return !(left == right); }
        public override bool Equals(Object obj) { return Equals(obj as StreamScheduler); }
        public override bool Equals(IModule other)
        {

            if (other == null) return false;

            if ((object)this == (object)other)
                return true;

            if (GetType() != other.GetType()) return false;

            return Equals(other as StreamScheduler);
        }
        public bool Equals(StreamScheduler other)
        {
            if ((object)other == null) return false;
            if ((object)this == (object)other) return true;
            if (GetType() != other.GetType()) return false;

            // Lists match when they are the same object, including both null, or when both exist
            // and SequenceEqual finds equal ScheduleItems in the same order. The fallback uses
            // object.Equals, so two nulls match.
            return base.Equals(other)
                                      && (ScheduleList == other.ScheduleList || (ScheduleList != null && other.ScheduleList != null && ScheduleList.SequenceEqual(other.ScheduleList)))
                                      && object.Equals(FallbackStreamItem, other.FallbackStreamItem)
                                      && FallbackStartDelay == other.FallbackStartDelay;
        }

        public override int GetHashCode()
        {
            // Starts from 0 rather than the base hash and folds in each item in list order, with
            // null items adding 0. For items hashing 3 then 1, 0 becomes 3, then (12 | 0) + 1 =
            // 13. ScheduleList must be non-null.
            int hash = 0;
            foreach (ScheduleItem item in ScheduleList)
                hash = ((hash << 2) | (hash >> 30)) + (item?.GetHashCode() ?? 0);
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + (FallbackStreamItem?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + FallbackStartDelay.GetHashCode();
            return hash;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// ScheduleList is printed with List's own ToString, which gives its type name rather than
        /// its entries.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(CultureInfo.InvariantCulture, ", Output = {0}, ScheduleList = {1}, FallbackStreamItem = {2}, FallbackStartDelay = {3}",
                                                    Out?.ModuleID.ToString() ?? "None", ScheduleList.ToString(), FallbackStreamItem?.ToString() ?? "None", FallbackStartDelay);
        }
        public override object DeepClone()
        {
            return DeepClone(new StreamScheduler());
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Only the Out endpoint accepts a link, and only when the type is exactly AVDecoder.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.Out:
                    return moduleType == typeof(AVDecoder);
                case ModuleEndpoint.In:
                    break;
                default:
                    break;
            }

            return false;
        }
        #endregion

        #region IDeepCloneable Implementation

        protected StreamScheduler DeepClone(StreamScheduler obj)
        {
            if (obj == null) return null;

            // Each schedule entry is cloned into a new list, so ScheduleList must be non-null and
            // hold no null entries.
            obj.ScheduleList = new List<ScheduleItem>();
            foreach(ScheduleItem item in ScheduleList)
            {
                obj.ScheduleList.Add(item.DeepClone() as ScheduleItem);
            }
            obj.FallbackStreamItem = FallbackStreamItem?.DeepClone() as IStreamItem;
            obj.FallbackStartDelay = FallbackStartDelay;

            return obj;
        }
        #endregion
    }
}
