/*
 * Holds the device time zone and NTP server settings. Equality and the hash cover the three
 * fields. DeepClone builds the copy in one object initializer rather than through a protected
 * helper.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class TimeSettings : IEquatable<TimeSettings>, IDeepCloneable
    {
        /// <summary>
        /// Defaults are the America_Toronto zone, NTP turned off and an empty server address.
        /// </summary>
        public TimeSettings()
        {
            TimeZone = DeviceTimeZone.America_Toronto;
            NTPServerEnabled = false;
            NTPServerAddress = string.Empty;
        }

        [DataMember]
        public DeviceTimeZone TimeZone { get; set; }

        [DataMember]
        public bool NTPServerEnabled { get; set; }

        [DataMember]
        public string NTPServerAddress { get; set; }

        public static bool operator ==(TimeSettings left, TimeSettings right)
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

        public static bool operator !=(TimeSettings left, TimeSettings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TimeSettings);
        }

        public bool Equals(TimeSettings other)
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

            var areEqual = TimeZone == other.TimeZone && NTPServerEnabled == other.NTPServerEnabled &&
                           NTPServerAddress == other.NTPServerAddress;

            return areEqual;
        }

        public override int GetHashCode()
        {
            var hash = TimeZone.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + NTPServerEnabled.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + NTPServerAddress?.GetHashCode() ?? new();
            return hash;
        }

        public virtual object DeepClone()
        {
            // All three fields are values or strings, so a member-by-member copy is a full clone.
            // A derived type that calls this gets a base TimeSettings back.
            return new TimeSettings()
                {TimeZone = TimeZone, NTPServerEnabled = NTPServerEnabled, NTPServerAddress = NTPServerAddress};
        }

        public override string ToString()
        {
            // Placeholder {3} is the platform newline, so each setting ends its own line, the last
            // one included. A default instance prints "Timezone = America_Toronto", "NTP Enabled =
            // False" and "NTP Address = " on three lines.
            return string.Format(CultureInfo.InvariantCulture, "Timezone = {0}{3} NTP Enabled = {1}{3} NTP Address = {2}{3}",
                TimeZone.ToString(), NTPServerEnabled, NTPServerAddress, Environment.NewLine);
        }
    }
}
