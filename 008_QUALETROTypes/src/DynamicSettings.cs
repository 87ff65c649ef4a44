using System;
using System.Linq;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Holds per-input, per-output and sync group settings. A new instance has empty arrays and a
    /// default sync group rather than null members.
    /// </summary>
    [DataContract]
    [Serializable]
    public class DynamicSettings
        : IEquatable<DynamicSettings>, IDeepCloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicSettings"/> class.
        /// </summary>
        public DynamicSettings()
		{
            InputsSettings = new InputDynamicSettings[0];
            OutputsSettings = new OutputDynamicSettings[0];
            SyncGroupSettings = new SyncGroupDynamicSettings();
        }

        /// <summary>
        /// Gets or sets the inputs settings.
        /// </summary>
        /// <value>
        /// The inputs settings.
        /// </value>
        [DataMember]
        public InputDynamicSettings[] InputsSettings { get; set; }

        /// <summary>
        /// Gets or sets the outputs settings.
        /// </summary>
        /// <value>
        /// The outputs settings.
        /// </value>
        [DataMember]
        public OutputDynamicSettings[] OutputsSettings { get; set; }

        /// <summary>
        /// Gets or sets the sync group settings.
        /// </summary>
        /// <value>
        /// The sync group settings.
        /// </value>
        [DataMember(IsRequired = false)]
        public SyncGroupDynamicSettings SyncGroupSettings { get; set; }

        #region override
        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">a.</param>
        /// <param name="right">b.</param>
        /// <returns>true/false.</returns>
        public static bool operator ==(DynamicSettings left, DynamicSettings right)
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
        public static bool operator !=(DynamicSettings left, DynamicSettings right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as DynamicSettings);
        }
        #endregion override

        #region IEquatable<DynamicSettings>

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(DynamicSettings other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (this.GetType() != other.GetType())
                return false;

            // Each group is compared only while all earlier groups matched, so the first mismatch
            // decides.
            var result = true;

            if (result)
            {
                // A null array and an empty one are not equal. Two non-null arrays must match
                // element by element, in order, using each element's Equals.
                if ((InputsSettings == null) != (other.InputsSettings == null))
                    result = false;
                else if (InputsSettings != null)
                    result = InputsSettings.SequenceEqual(other.InputsSettings);
            }

            if (result)
            {
                if ((OutputsSettings == null) != (other.OutputsSettings == null))
                    result = false;
                else if (OutputsSettings != null)
                    result = OutputsSettings.SequenceEqual(other.OutputsSettings);
            }

            if (result)
            {
                if ((SyncGroupSettings == null) != (other.SyncGroupSettings == null))
                    result = false;
                else if (SyncGroupSettings != null)
                    result = SyncGroupSettings == other.SyncGroupSettings;
            }

            return result;
        }
        #endregion IEquatable<DynamicSettings>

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
                // A null array and an empty one both add nothing here, so they hash alike while
                // still comparing unequal, which hashing allows.
                var result = 0;

                if (InputsSettings != null)
                {
                    // Elements fold in array order, and null elements add 0. For example, one
                    // input hashing to 3 and one output hashing to 7 give 0, then 3, then (3 << 2)
                    // + 7 = 19.
                    foreach (var item in InputsSettings)
                        result = ((result << 2) | (result >> 30)) + (item != null ? item.GetHashCode() : 0);
                }
                if (OutputsSettings != null)
                {
                    foreach (var item in OutputsSettings)
                        result = ((result << 2) | (result >> 30)) + (item != null ? item.GetHashCode() : 0);
                }

                if (SyncGroupSettings != null)
                {
                    result = ((result << 2) | (result >> 30)) + (SyncGroupSettings?.GetHashCode() ?? 0);
                }

                return result;
            }
        }

        /// <summary>
        /// Does a deep copy of this instance and all instances it references.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The populated <paramref name="obj" />.</returns>
        public DynamicSettings DeepClone(DynamicSettings obj)
        {
            // obj must be non-null. A null array stays null, and an empty one becomes a new empty
            // array.
            if (this.InputsSettings != null)
            {
                obj.InputsSettings = new InputDynamicSettings[this.InputsSettings.Length];

                for (int i = 0; i < this.InputsSettings.Length; i++)
                {
                    // Every element must be non-null, because its DeepClone is called directly.
                    obj.InputsSettings[i] = this.InputsSettings[i].DeepClone() as InputDynamicSettings;
                }
            }
            else
            {
                obj.InputsSettings = null;
            }

            if (this.OutputsSettings != null)
            {
                obj.OutputsSettings = new OutputDynamicSettings[this.OutputsSettings.Length];

                for (int i = 0; i < this.OutputsSettings.Length; i++)
                {
                    obj.OutputsSettings[i] = this.OutputsSettings[i].DeepClone() as OutputDynamicSettings;
                }
            }
            else
            {
                obj.OutputsSettings = null;
            }

            // A null sync group stays null in the copy, replacing the default one the constructor
            // created.
            obj.SyncGroupSettings = this.SyncGroupSettings?.DeepClone() as SyncGroupDynamicSettings;

            return obj;
        }

        /// <summary>
        /// Returns a new instance of this object containing a deep copy of all values
        /// in each field of this instance, including instances referenced by fields of this class.
        /// </summary>
        /// <returns>A cloned instance of the <see cref="DynamicSettings" />.</returns>
        public virtual object DeepClone()
        {
            // The fresh instance's default arrays and sync group are all replaced by the copies.
            return this.DeepClone(new DynamicSettings());
        }

        #endregion methods
    }
}
