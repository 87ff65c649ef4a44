using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    /// <summary>
    /// RTMP streaming protocol settings
    /// </summary>
    [Serializable]
    [DataContract]
    public class RTMPSettings : StreamingProtocolSettingsBase, IEquatable<RTMPSettings>, IDeepCloneable {

        /// <summary>
        /// Constructor
        /// </summary>
        public RTMPSettings()
        {
            // Set in the constructor, so every instance reports RTMP.
            Protocol = StreamingProtocol.RTMP;
        }

        /// <summary>
        /// Gets or sets the suffix of URI.
        /// Ignored when the <see cref="StreamingProtocolSettingsBase.Direction"/> is PUSH
        /// </summary>
        [DataMember]
        public string PathSuffix { get; set; }

        /// <summary>
        /// Gets or sets the push location for the stream.
        /// Required when the <see cref="StreamingProtocolSettingsBase.Direction"/> is PUSH, otherwise ignored.
        /// </summary>
        [DataMember]
        public string PushLocation { get; set; }

        /// <summary>
        /// Gets or sets the indication whether stream is authenticated or not
        /// </summary>
        [DataMember]
        public bool UseAuthentication { get; set; }

        #region Equality
        /// <summary>
        /// Indicates whether two values are equal
        /// </summary>
        /// <param name="left">First item to compare</param>
        /// <param name="right">Second item to compare</param>
        /// <returns>True if both values are equal, false otherwise</returns>
        public static bool operator == (RTMPSettings left, RTMPSettings right) {
            if (object.ReferenceEquals(left, right))
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            return left.Equals(right);
        }

        /// <summary>
        /// Indicates whether two values are not equal
        /// </summary>
        /// <param name="left">First item to compare</param>
        /// <param name="right">Second item to compare</param>
        /// <returns>True if both values are not equal, false otherwise</returns>
        public static bool operator != (RTMPSettings left, RTMPSettings right) {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as RTMPSettings);
        }

        /// <inheritdoc />
        public bool Equals(RTMPSettings other){
            if ((object)other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            if (this.GetType () != other.GetType ())
                return false;

            // Base fields are compared first, then the three RTMP fields. All of them are compared
            // whatever the Direction.
            return (base.Equals(other as StreamingProtocolSettingsBase)
                && PathSuffix == other.PathSuffix
                && PushLocation == other.PushLocation
                && UseAuthentication == other.UseAuthentication
                );
        }
        #endregion

        /// <inheritdoc />
        public override int GetHashCode()
        {
            var result = base.GetHashCode ();
            // Null strings hash to 0.
            result = ((result << 2) | (result >> 30)) + (PathSuffix?.GetHashCode () ?? 0);
            result = ((result << 2) | (result >> 30)) + (PushLocation?.GetHashCode () ?? 0);
            result = ((result << 2) | (result >> 30)) + UseAuthentication.GetHashCode ();

            return result;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Null or whitespace strings print as none.
            return base.ToString () + string.Format (CultureInfo.InvariantCulture, " Path suffix: {0}, Push location: {1}, Use authentication: {2}",
                                    string.IsNullOrWhiteSpace (PathSuffix) ? "none" : PathSuffix,
                                    string.IsNullOrWhiteSpace (PushLocation) ? "none" : PushLocation,
                                    UseAuthentication.ToString ());
        }

        /// <inheritdoc />
        public override object DeepClone() {
            return DeepClone(new RTMPSettings());
        }

        /// <inheritdoc />
        public override string GetStreamURL(string unitAddress) {
            // Returns PushLocation unchanged. unitAddress is not used, and the result is null when
            // no push location has been set.
            return PushLocation;
        }

        /// <summary>
        /// Base fields are copied first, then the RTMP fields, onto the same instance. Returns null
        /// for null.
        /// </summary>
        protected RTMPSettings DeepClone(RTMPSettings obj) {
            if (obj == null)
                return null;

            base.DeepClone(obj);
            obj.PathSuffix = PathSuffix;
            obj.PushLocation = PushLocation;
            obj.UseAuthentication = UseAuthentication;

            return obj;
        }
    }
}
