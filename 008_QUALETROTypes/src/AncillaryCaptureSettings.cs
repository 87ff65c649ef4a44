/*
 * Holds the user action for an ancillary capture, defaulting to Start. Equality and the hash
 * depend only on that action, and Equals also requires the exact runtime type. ToString labels the
 * value as an ANC capture. DeepClone copies the action into a new instance through a protected
 * overload.
 */
using ServiceStack;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class AncillaryCaptureSettings : IEquatable<AncillaryCaptureSettings>, IDeepCloneable
    {
        #region Properties

        public AncillaryCaptureSettings()
        {
            // New instances start running, unlike the analog audio capture settings, which default
            // to Stop.
            UserAction = UserAction.Start;
        }

        [DataMember]
        public UserAction UserAction {get; set;}

        #endregion


        #region Equality members

        /// <summary>
        /// Equal references, including two nulls, are equal; the object casts below keep the null
        /// test from calling this operator again.
        /// </summary>
        public static bool operator ==(AncillaryCaptureSettings left, 
            AncillaryCaptureSettings right)
        {
            // Check for reference equality
            if(ReferenceEquals(left, right)) { return true; }

            // Check for null on left and right
            if (((object)left == null) || ((object)right == null)) { return false; }

            // Return true if all fields match:
            return left.Equals(right);
        }

        public static bool operator !=(AncillaryCaptureSettings left,
            AncillaryCaptureSettings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AncillaryCaptureSettings);
        }

        public bool Equals(AncillaryCaptureSettings other)
        {
            // Check for null
            if (other is null) { return false; }

            // Check for reference equality
            if (ReferenceEquals(this, other)) { return true; }

            // If run-time types are not exactly the same, return false.
            if (GetType() != other.GetType()) { return false; }

            bool returnValue = UserAction == other.UserAction;

            return returnValue;
        }

        public override int GetHashCode()
        {
            // The hash comes from UserAction alone, the only field Equals compares.
            int hash = UserAction.GetHashCode();
            
            return hash;
        }
        #endregion


        #region Common Methods

        public override string ToString()
        {
            // A default instance prints "ANC Capture, User action = Start".
            return string.Format(CultureInfo.InvariantCulture, "ANC Capture, User action = {0}",
                UserAction);
        }
        #endregion


        #region IDeepCloneable implementation

        /// <summary>
        /// Virtual so that a subclass can override it to return its own type.
        /// </summary>
        public virtual object DeepClone()
        {
            return DeepClone(new AncillaryCaptureSettings());
        }

        protected AncillaryCaptureSettings DeepClone(AncillaryCaptureSettings obj)
        {
            // A null target returns null instead of throwing; the public DeepClone always passes a
            // new instance.
            if (obj == null) { return null; }
            
            obj.UserAction = UserAction;

            return obj;
        }
        #endregion
    }
}
