/*
 * Describes a group-of-pictures layout either by a temporal I-frame interval or, when that is
 * zero, by I-frame and P-frame intervals. Equality, hashing and display text all switch on the
 * temporal interval. When it is nonzero the two frame intervals are ignored, so objects that
 * differ only in them compare equal and share a hash. New instances start with an I-frame interval
 * of 90, a P-frame interval of 1 and temporal mode off.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class GroupOfPictures : IDeepCloneable, IEquatable<GroupOfPictures>
    {
        public GroupOfPictures()
        {
            IFrameInterval = 90;
            PFrameInterval = 1;
			TemporalIFrameInterval = 0;
        }

        [DataMember]
        public int TemporalIFrameInterval { get; set; } = 0;

        [DataMember]
        public int IFrameInterval { get; set; }

        [DataMember]
        public int PFrameInterval { get; set; }

        public static bool operator ==(GroupOfPictures left, GroupOfPictures right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(GroupOfPictures left, GroupOfPictures right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GroupOfPictures);
        }

        public bool Equals(GroupOfPictures other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            // For example, two instances with temporal interval 5 but I-frame intervals 90 and 30
            // are equal; with temporal interval 0 the frame intervals decide the result.
            bool equal = TemporalIFrameInterval == other.TemporalIFrameInterval;
			if (equal && TemporalIFrameInterval == 0)
			{
				equal = IFrameInterval == other.IFrameInterval && PFrameInterval == other.PFrameInterval;
			}
			return equal;
        }

        public override int GetHashCode()
        {
            int hashcode = TemporalIFrameInterval.GetHashCode();
            // Mirrors Equals: the frame intervals enter the hash only in non-temporal mode, which
            // keeps equal objects at equal hashes.
            if (TemporalIFrameInterval == 0)
            {
                hashcode = ((hashcode << 2) | (hashcode >> (30))) + PFrameInterval.GetHashCode();
                hashcode = ((hashcode << 2) | (hashcode >> (30))) + IFrameInterval.GetHashCode();
            }

            return hashcode;
        }

        public override string ToString()
        {
            // Only positive values select the temporal text; zero and negative values print the
            // two frame intervals.
            if (TemporalIFrameInterval > 0)
            {
				return string.Format(CultureInfo.InvariantCulture, "Temporal I frame interval = {0}", TemporalIFrameInterval);
			}
			else
			{
				return string.Format(CultureInfo.InvariantCulture, "I frame interval = {0}, P frame interval = {1}", IFrameInterval, PFrameInterval);
			}
        }

        public virtual Object DeepClone()
        {
            return new GroupOfPictures
            {
                IFrameInterval = IFrameInterval,
                PFrameInterval = PFrameInterval,
				TemporalIFrameInterval = TemporalIFrameInterval
			};
        }
    }
}
