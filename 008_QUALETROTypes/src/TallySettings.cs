/*
 * Holds tally settings: an access token, a remote address, a callback address and a live flag.
 * IsEnabled is derived and not serialized; it is true only when all three strings are non-null and
 * non-empty, independent of IsLiveEnabled. Equality and the hash cover the four stored fields.
 * Cloning goes through a protected overload that fills a supplied instance.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class TallySettings : IEquatable<TallySettings>, IDeepCloneable
    {
        public TallySettings()
        {
            Token = string.Empty;
            RemoteAddress = "https://";
            CallbackAddress = "https://";
        }

        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public string RemoteAddress { get; set; }

        [DataMember]
        public bool IsLiveEnabled { get; set; }

        [DataMember]
        public string CallbackAddress { get; set; }

        public bool IsEnabled => Token != string.Empty && RemoteAddress != string.Empty &&
                                 CallbackAddress != string.Empty && Token != null && RemoteAddress != null &&
                                 CallbackAddress != null;

        public static bool operator ==(TallySettings left, TallySettings right)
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

        public static bool operator !=(TallySettings left, TallySettings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TallySettings);
        }

        public bool Equals(TallySettings other)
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

            var areEqual = Token == other.Token && RemoteAddress == other.RemoteAddress &&
                           IsLiveEnabled == other.IsLiveEnabled && CallbackAddress == other.CallbackAddress;

            return areEqual;
        }

        /// <summary>
        /// Calls GetHashCode on the strings directly. The constructor's non-null defaults let a
        /// fresh instance hash.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = Token.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + RemoteAddress.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsLiveEnabled.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + CallbackAddress.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Shows IsLiveEnabled as "Enabled" or "Disabled". IsEnabled is not shown, and the token is
        /// written out as stored.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Tally is enabled {0}, Token = {1}, Remote = {2}, Callback = {3}",
                IsLiveEnabled ? "Enabled" : "Disabled", Token, RemoteAddress, CallbackAddress);
        }

        public virtual object DeepClone()
        {
            return DeepClone(new TallySettings());
        }

        /// <summary>
        /// Returns null for a null target; otherwise copies the four fields and returns the target.
        /// </summary>
        protected TallySettings DeepClone(TallySettings obj)
        {
            if (obj == null)
            {
                return null;
            }

            obj.Token = Token;
            obj.RemoteAddress = RemoteAddress;
            obj.IsLiveEnabled = IsLiveEnabled;
            obj.CallbackAddress = CallbackAddress;
            return obj;
        }
    }
}
