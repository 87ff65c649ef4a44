using System;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Defines the common settings for forced latency of layouts (Aurora, Spider,
    /// Venus, Android). It's up to implementations to decide how to properly setup these
    /// settings on hardware layouts using forced latency (Android).
    /// </summary>
    [Api("Defines the forced latency settings for a layout.")]
    public class FixedLatencySettings : IEquatable<FixedLatencySettings>, IDeepCloneable
    {
        /// <summary>
        ///Defines the minimum latency in milliseconds (ms)
        /// </summary>
        public static readonly uint FixedLatencyMinValue = 200;

        /// <summary>
        ///Defines the maximum latency in milliseconds (ms)
        /// </summary>
        public static readonly uint FixedLatencyMaxValue = 400;

        /// <summary>
        ///Defines the default latency in milliseconds (ms)
        /// </summary>
        public static readonly uint FixedLatencyDefaultValue = FixedLatencyMinValue;

        /// <summary>
        ///Returns a default version of these settings.
        /// </summary>
        public static FixedLatencySettings DefaultSettings
        {
            get
            {
                // Each read returns a new instance, so callers may change it without affecting
                // later defaults.
                FixedLatencySettings defaultSettings = new FixedLatencySettings()
                {
                    IsFixedLatencyEnabled = false,
                    FixedLatency = FixedLatencyDefaultValue
                }; 
                return defaultSettings;
            }
        }

        /// <summary>
        /// Boolean value indicating whether or not the forced latency mode is enabled.
        /// </summary>
        /// <value>
        /// Set this value to <c>True</c> to force the latency mode in an unsynchronized
        /// environment. Default is <c>False</c>.
        /// </value>
        [DataMember(IsRequired = false)]
        [ApiMember(Name = "IsFixedLatencyEnabled", Description = "Boolean value indicating whether or not the forced latency mode is enabled.")]
        public bool IsFixedLatencyEnabled { get; set; } = false;

        /// <summary>
        /// <para>This sets the latency of the device to a predefined lower value.</para>
        /// <para>This setting needs to be the same for every device in the entire system</para>
        /// </summary>
        private uint fixedLatency = FixedLatencyDefaultValue;
        [DataMember(IsRequired = false)]
        [ApiMember(Name = "FixedLatency", Description = "Unsigned integer value representing the forced latency in milliseconds.")]
        public uint FixedLatency
        {
            get
            {
                // Always between FixedLatencyMinValue and FixedLatencyMaxValue, since the field
                // starts at the default and the setter rejects anything else.
                return fixedLatency;
            }
            set
            {
                // Values outside 200–400 ms, inclusive, are ignored and the previous value stays.
                // For example, setting 500 on a fresh instance leaves 200. No exception is raised.
                if (value < FixedLatencyMinValue || value > FixedLatencyMaxValue)
                {
                    return;
                }
                fixedLatency = value;
            }
        }

        /// <summary>
        /// Clones <see cref="FixedLatencySettings"/>
        /// </summary>
        /// <returns><see cref="FixedLatencySettings"/> with the same data content</returns>
        public object DeepClone()
        {
            // Copying through the setter loses nothing because the stored value is always in
            // range.
            FixedLatencySettings clone = new FixedLatencySettings()
            {
                IsFixedLatencyEnabled = this.IsFixedLatencyEnabled,
                FixedLatency = this.FixedLatency
            };

            return clone;
        }

        #region Equality Overrides

        public bool Equals(FixedLatencySettings other)
        {
            if (ReferenceEquals(this, other))
                return true;

            // This is a reference comparison, since the class defines no == operator.
            if (other == null)
                return false;

            return
                this.IsFixedLatencyEnabled == other.IsFixedLatencyEnabled &&
                this.FixedLatency == other.FixedLatency;
        }

        public override int GetHashCode()
        {
            // Built from the same two fields Equals compares, so equal settings share a hash.
            var hash = new HashCodeBuilder();

            hash.Add(IsFixedLatencyEnabled);
            hash.Add(FixedLatency);

            return hash;
        }
        #endregion

        public override string ToString() =>
            $"IsFixedLatencyEnabled = {IsFixedLatencyEnabled}, " + $"FixedLatency = {FixedLatency}";

    }
    
}
