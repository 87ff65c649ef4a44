namespace QUALETRO.Types
{
    using System;
    using System.Runtime.Serialization;

    using ServiceStack;

    /// <summary>
    /// Object used to hold genlock settings
    /// </summary>
    [DataContract]
    [Serializable]
    public class GenlockSettings : IEquatable<GenlockSettings>, IDeepCloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenlockSettings"/> class.
        /// </summary>
        public GenlockSettings()
        {
            // Genlock starts disabled. The other fields keep their type defaults.
            this.IsEnabled = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the genlock input is enabled
        /// </summary>
        [DataMember]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the genlock resolution. Only valid of the genlock input is enabled.
        /// </summary>
        [DataMember]
        [ApiAllowableValues("Resolution", "RESOLUTION_NTSC", "RESOLUTION_PAL")]
        public BlackBurstResolution GenlockResolution { get; set; }

        /// <summary>True/false to indicate if external (reference) or internal (internal generator) is used.</summary>
        [DataMember(IsRequired = false)]
        public bool UseExternal { get; set; }

        /// <summary>True/false to indicate if device is locked.</summary>
        [DataMember(IsRequired = false)]
        public bool IsLocked { get; set; }

        /// <summary>
        /// Equals operator override
        /// </summary>
        /// <param name="left">Left parameter</param>
        /// <param name="right">Right parameter</param>
        /// <returns>True if left and right parameters are same.</returns>
        public static bool operator ==(GenlockSettings left, GenlockSettings right)
        {
            if (object.ReferenceEquals(left, right))
            {
                return true;
            }

            // The casts to object keep these null checks from calling this operator again, which
            // would recurse.
            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// Not Equals operator override
        /// </summary>
        /// <param name="left">Left parameter</param>
        /// <param name="right">Right parameter</param>
        /// <returns>True if left and right parameters are not same.</returns>
        public static bool operator !=(GenlockSettings left, GenlockSettings right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Gets Equals override
        /// </summary>
        /// <param name="obj">Object to compare to</param>
        /// <returns>True if objects are the same, false otherwise</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GenlockSettings);
        }

        /// <summary>
        /// Gets object Equals routine.
        /// </summary>
        /// <param name="other">Other object to compare to.</param>
        /// <returns>True if equals, false on compare failure.</returns>
        public bool Equals(GenlockSettings other)
        {
            if ((object)other == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // An instance of a derived class never equals a base instance, even when all four
            // fields match.
            if (GetType() != other.GetType())
            {
                return false;
            }

            // All four serialized fields take part, so a change to any of them makes two settings
            // unequal, including the read-back lock state.
            bool areEqual =
                this.IsEnabled == other.IsEnabled &&
                this.GenlockResolution == other.GenlockResolution &&
                this.UseExternal == other.UseExternal &&
                this.IsLocked == other.IsLocked;

            return areEqual;
        }

        /// <summary>
        /// Gest Hash value override.
        /// </summary>
        /// <returns>Hash code int value.</returns>
        public override int GetHashCode()
        {
            // Fields are combined in a fixed order, shifting the running value two bits before
            // each addition. Equal objects always give equal hashes, and swapped flag values
            // usually differ.
            int hash = this.IsEnabled.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.GenlockResolution.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.UseExternal.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.IsLocked.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Gets the ToString override.
        /// </summary>
        /// <returns>ToString value.</returns>
        public override string ToString()
        {
            // Only the enabled flag and the resolution are printed. UseExternal and IsLocked do
            // not appear in the text.
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "Genlock is enabled {0}, Resolution = {1}",
                                   this.IsEnabled ? "Enabled" : "Disabled",
                                   this.GenlockResolution.ToString());
        }

        /// <summary>
        /// Gets the IDeepCloneable interface implementation.
        /// </summary>
        /// <returns>Object clone</returns>
        public virtual object DeepClone()
        {
            // Copying goes through the protected overload so a derived class can pass its own new
            // instance and have the base fields filled in.
            return this.DeepClone(new GenlockSettings());
        }

        /// <summary>
        /// Gets the IDeepCloneable base protected method.
        /// </summary>
        /// <param name="obj">Object to output data to.</param>
        /// <returns>Populated instance of GenlockSettings.</returns>
        protected GenlockSettings DeepClone(GenlockSettings obj)
        {
            // A null target yields null rather than an exception.
            if (obj == (GenlockSettings)null)
            {
                return null;
            }

            obj.IsEnabled = this.IsEnabled;
            obj.GenlockResolution = this.GenlockResolution;
            obj.UseExternal = this.UseExternal;
            obj.IsLocked = this.IsLocked;
            return obj;
        }
    }
}
