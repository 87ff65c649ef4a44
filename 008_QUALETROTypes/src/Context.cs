using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Aggregates general information, settings, dynamic settings, statistics and the log. Only
    /// General is created by the constructor; the other members start as null.
    /// </summary>
    [DataContract]
    [Serializable]
    public class Context
        : IEquatable<Context>, IDeepCloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Context"/> class.
        /// </summary>
        public Context()
        {
            this.General = new General();
        }

        /// <summary>
        /// Gets or sets the context information.
        /// </summary>
        /// <value>
        /// The context information.
        /// </value>
        [DataMember]
        public General General { get; set; }

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        /// <value>
        /// The information.
        /// </value>
        [DataMember]
        public Information Info { get; set; }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        [DataMember]
        public Settings Settings { get; set; }

        /// <summary>
        /// Gets or sets the dynamic settings.
        /// </summary>
        /// <value>
        /// The dynamic settings.
        /// </value>
        [DataMember(IsRequired = false)]
        public DynamicSettings DynamicSettings { get; set; }

        /// <summary>
        /// Gets or sets the statistics.
        /// </summary>
        /// <value>
        /// The statistics.
        /// </value>
        [DataMember]
        public Statistics[] Statistics { get; set; }

        /// <summary>
        /// Gets or sets the log.
        /// </summary>
        /// <value>
        /// The log.
        /// </value>
        [DataMember]
        public LogMessage[] Log { get; set; }

        #region override
        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Context);
        }
        #endregion

        #region IEquatable<Context>
        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">a.</param>
        /// <param name="right">b.</param>
        /// <returns>true/false.</returns>
        public static bool operator ==(Context left, Context right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;

            return left.Equals(right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">a.</param>
        /// <param name="right">b.</param>
        /// <returns>true/false.</returns>
        public static bool operator !=(Context left, Context right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(Context other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // A derived type never equals a base instance.
            if (this.GetType() != other.GetType())
                return false;

            return General == other.General &&
                    Info == other.Info &&
                    Settings == other.Settings &&
                    DynamicSettings == other.DynamicSettings &&
                    ArrayEquals(Statistics, other.Statistics) &&
                    ArrayEquals(Log, other.Log);
        }
        #endregion

        #region methods
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="object" />.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Members are folded in declaration order, and a null member adds 0. For example,
                // with result 5: 5 << 2 = 20 and 5 >> 30 = 0, so the next step is 20 plus the next
                // member's hash.
                var result = General?.GetHashCode() ?? 0;
                result = ((result << 2) | (result >> 30)) + (Info?.GetHashCode() ?? 0);
                result = ((result << 2) | (result >> 30)) + (Settings?.GetHashCode() ?? 0);
                result = ((result << 2) | (result >> 30)) + (DynamicSettings?.GetHashCode() ?? 0);
                result = ((result << 2) | (result >> 30)) + ArrayHash(Statistics);
                result = ((result << 2) | (result >> 30)) + ArrayHash(Log);
                return result;
            }
        }

        /// <summary>
        /// Does a deep copy of this instance and all instances it references.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The populated <paramref name="obj" />.</returns>
        public Context DeepClone(Context obj)
        {
            // obj must be non-null. A null member here stays null in the copy, even replacing the
            // General that new Context() created.
            obj.General = this.General?.DeepClone() as General;
            obj.Info = this.Info?.DeepClone() as Information;
            obj.Settings = this.Settings?.DeepClone() as Settings;
            obj.DynamicSettings = this.DynamicSettings?.DeepClone() as DynamicSettings;

            // A null array stays null and an empty array becomes a new empty array, so the copy
            // keeps that distinction.
            if (this.Statistics != null)
            {
                obj.Statistics = new Statistics[this.Statistics.Length];

                for (int i = 0; i < this.Statistics.Length; i++)
                {
                    // Every element must be non-null, because its DeepClone is called directly. A
                    // clone of another type becomes null through the as cast.
                    obj.Statistics[i] = this.Statistics[i].DeepClone() as Statistics;
                }
            }
            else
            {
                obj.Statistics = null;
            }

            if (this.Log != null)
            {
                obj.Log = new LogMessage[this.Log.Length];

                for (int i = 0; i < this.Log.Length; i++)
                {
                    // The same element rule as Statistics applies: entries must be non-null.
                    obj.Log[i] = this.Log[i].DeepClone() as LogMessage;
                }
            }
            else
            {
                obj.Log = null;
            }
            return obj;
        }

        /// <summary>
        /// Returns a new instance of this object containing a deep copy of all values
        /// in each field of this instance, including instances referenced by fields of this class.
        /// </summary>
        /// <returns>A cloned instance of the <see cref="Context" />.</returns>
        public virtual object DeepClone()
        {
            return this.DeepClone(new Context());
        }

        private static bool ArrayEquals<T>(T[] left, T[] right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (left == null || right == null || left.Length != right.Length)
                return false;

            for (int i = 0; i < left.Length; i++)
            {
                if (!object.Equals(left[i], right[i]))
                    return false;
            }

            return true;
        }

        private static int ArrayHash<T>(T[] array)
        {
            if (array == null)
                return 0;

            int result = 0;
            foreach (var item in array)
                result = unchecked(result * 31 + (item == null ? 0 : item.GetHashCode()));

            return result;
        }
        #endregion
    }
}
