/*
 * Holds the single user action for an analog audio capture, defaulting to Stop. Equality and the
 * hash use only that action, and Equals also requires the exact same runtime type. DeepClone
 * copies the action into a new instance through a protected overload that subclasses can reuse
 * with their own target.
 */
using ServiceStack;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class AnalogAudioCaptureSettings : IEquatable<AnalogAudioCaptureSettings>, IDeepCloneable
    {
        #region Properties

        public AnalogAudioCaptureSettings()
        {
            // A new settings object starts stopped, so two fresh instances compare equal.
            UserAction = UserAction.Stop;
        }

        [DataMember]
        public UserAction UserAction {get; set;}

        #endregion


        #region Equality members

        /// <summary>
        /// Equal references, including two nulls, are equal; the object casts below keep the null
        /// test from calling this operator again.
        /// </summary>
        public static bool operator ==(AnalogAudioCaptureSettings left, 
            AnalogAudioCaptureSettings right)
        {
            // Check for reference equality
            if(ReferenceEquals(left, right)) { return true; }

            // Check for null on left and right
            if (((object)left == null) || ((object)right == null)) { return false; }

            // Return true if all fields match:
            return left.Equals(right);
        }

        public static bool operator !=(AnalogAudioCaptureSettings left,
            AnalogAudioCaptureSettings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AnalogAudioCaptureSettings);
        }

        public bool Equals(AnalogAudioCaptureSettings other)
        {
            // Check for null
            if (other is null) { return false; }

            // Check for reference equality
            if (ReferenceEquals(this, other)) { return true; }

            // If run-time types are not exactly the same, return false.
            if (GetType() != other.GetType()) { return false; }

            // Return true if all fields match:
            return UserAction == other.UserAction;
        }

        public override int GetHashCode()
        {
            // Matches Equals, which compares nothing but UserAction.
            return UserAction.GetHashCode();
        }
        #endregion


        #region Common Methods

        public override string ToString()
        {
            // A default instance prints "User action = Stop".
            return string.Format(CultureInfo.InvariantCulture, "User action = {0}", UserAction);
        }
        #endregion


        #region IDeepCloneable implementation

        public virtual object DeepClone()
        {
            return DeepClone(new AnalogAudioCaptureSettings());
        }

        protected AnalogAudioCaptureSettings DeepClone(AnalogAudioCaptureSettings obj)
        {
            // A null target yields null instead of throwing; otherwise obj itself is filled and
            // returned.
            if (obj == null) { return null; }
            
            obj.UserAction = UserAction;

            return obj;
        }
        #endregion
    }
}
