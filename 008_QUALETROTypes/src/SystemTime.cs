/*
 * Stores a calendar date and time as separate integer fields for serialization and rebuilds a
 * DateTime on demand, always tagged as UTC. The DateTime constructor copies the components but not
 * the source's Kind, so a local time keeps its clock values and is later read back as UTC.
 * Equality and the hash cover all seven fields.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class SystemTime : IEquatable<SystemTime>, IDeepCloneable
    {
        public SystemTime()
        {
        }

        /// <summary>
        /// Sub-millisecond ticks are dropped. For example, 13:05:09.250 gives Hour 13, Minute 5,
        /// Second 9 and Millisecond 250.
        /// </summary>
        public SystemTime(DateTime dateTime)
        {
            Year = dateTime.Year;
            Month = dateTime.Month;
            Day = dateTime.Day;
            Hour = dateTime.Hour;
            Minute = dateTime.Minute;
            Second = dateTime.Second;
            Millisecond = dateTime.Millisecond;
        }

        [DataMember]
        public int Year { get; set; }

        [DataMember]
        public int Month { get; set; }

        [DataMember]
        public int Day { get; set; }

        [DataMember]
        public int Hour { get; set; }

        [DataMember]
        public int Minute { get; set; }

        [DataMember]
        public int Second { get; set; }

        [DataMember]
        public int Millisecond { get; set; }

        /// <summary>
        /// Rebuilt on every read. It throws ArgumentOutOfRangeException when the fields don't form
        /// a valid date; a default instance with all fields 0 fails because Year, Month and Day
        /// must each be at least 1.
        /// </summary>
        public DateTime DateTime => new DateTime(Year, Month, Day, Hour, Minute, Second, Millisecond,
            DateTimeKind.Utc);

        public static bool operator ==(SystemTime left, SystemTime right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (left is null || right is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(SystemTime left, SystemTime right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SystemTime);
        }

        public bool Equals(SystemTime other)
        {
            if (other is null)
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

            return Year == other.Year && Month == other.Month && Day == other.Day && Hour == other.Hour &&
                   Minute == other.Minute && Second == other.Second && Millisecond == other.Millisecond;
        }

        /// <summary>
        /// Int32 hashes are the value itself. With Year 1 and Month 2 the first step gives (1
        /// &lt;&lt; 2) | (1 &gt;&gt; 30) = 4, plus 2 = 6, before Day is mixed in.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = Year.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Month.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Day.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Hour.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Minute.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Second.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Millisecond.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Copies the seven fields into the given target and returns it, so obj must be non-null.
        /// </summary>
        public SystemTime DeepClone(SystemTime obj)
        {
            obj.Year = Year;
            obj.Month = Month;
            obj.Day = Day;
            obj.Hour = Hour;
            obj.Minute = Minute;
            obj.Second = Second;
            obj.Millisecond = Millisecond;
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new SystemTime());
        }
    }
}
