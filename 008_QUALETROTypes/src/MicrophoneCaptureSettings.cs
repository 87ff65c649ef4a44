/*
 * Settings for microphone capture: a user action, a sampling format and a fail-safe flag.
 * Equality, hashing, text and cloning each cover these same three fields, and an instance of a
 * derived type never equals a plain instance. New instances start in the Stop action with the
 * fail-safe input off, while SamplingFormat keeps its enum default. The public DeepClone hands a
 * fresh instance to a protected overload, so a derived settings class can pass in its own instance
 * to be filled.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class MicrophoneCaptureSettings : IDeepCloneable, IEquatable<MicrophoneCaptureSettings>
    {
        public MicrophoneCaptureSettings()
        {
            UserAction = UserAction.Stop;
            FailSafeMicInput = false;
        }

        [DataMember]
        public UserAction UserAction { get; set; }

        [DataMember]
        public AudioSamplingFormat SamplingFormat { get; set; }

        /// <summary>
        /// IsRequired set to false lets data contract deserialization accept payloads without this
        /// member, which leaves the flag at its default of false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool FailSafeMicInput { get; set; }

        public static bool operator ==(MicrophoneCaptureSettings left, MicrophoneCaptureSettings right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(MicrophoneCaptureSettings left, MicrophoneCaptureSettings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MicrophoneCaptureSettings);
        }

        public bool Equals(MicrophoneCaptureSettings other)
        {
            if (ReferenceEquals(other, null))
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

            return UserAction == other.UserAction && SamplingFormat == other.SamplingFormat && FailSafeMicInput == other.FailSafeMicInput;
        }

        public override int GetHashCode()
        {
            // The two enum values and the flag are mixed with the same shift, OR and add step used
            // by the other types, so equal settings always hash alike.
            int hashcode = UserAction.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + SamplingFormat.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + FailSafeMicInput.GetHashCode();

            return hashcode;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "User action = {0}, Sampling format = {1} FailSafeMicInput {2}", UserAction, SamplingFormat, FailSafeMicInput);
        }

        public virtual Object DeepClone()
        {
            return DeepClone(new MicrophoneCaptureSettings());
        }

        /// <summary>
        /// Returns null for a null target; otherwise it copies the three fields into the target and
        /// returns that same instance.
        /// </summary>
        protected MicrophoneCaptureSettings DeepClone(MicrophoneCaptureSettings obj)
        {
            if (obj is null) return null;

            obj.UserAction = UserAction;
            obj.SamplingFormat = SamplingFormat;
            obj.FailSafeMicInput = FailSafeMicInput;
            return obj;
        }
    }
}
