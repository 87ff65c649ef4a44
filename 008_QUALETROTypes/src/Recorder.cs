using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    /// <summary>
    /// Represents a recorder module.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Recorder : ModuleBase<RecorderSettings>, IInModule, IEquatable<Recorder> {

        /// <summary>
        /// Constructor.
        /// </summary>
        public Recorder() {
        }

        /// <summary>
        /// Gets or sets input module.
        /// </summary>
        [DataMember]
        public IModule In { get; set; }

        #region Equality
        /// <summary>
        /// Indicates whether a value is equal to a second value.
        /// </summary>
        /// <param name="left">Template value.</param>
        /// <param name="right">Value to compare the template with.</param>
        /// <returns>True if both values are equal, false otherwise.</returns>
        public static bool operator == (Recorder left, Recorder right) {
            if (object.ReferenceEquals(left, right))
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            return left.Equals(right);
        }

        /// <summary>
        /// Indicates whether a value is not equal to a second value.
        /// </summary>
        /// <param name="left">Template value.</param>
        /// <param name="right">Value to compare the template with.</param>
        /// <returns>True if both values are not equal, false otherwise.</returns>
        public static bool operator != (Recorder left, Recorder right) {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj) {
            return Equals(obj as Recorder);
        }

        /// <inheritdoc />
        public override bool Equals(IModule other){
            // Comparisons made through IModule reach the typed overload only after an exact type
            // match.
            if ((object)other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            if (this.GetType () != other.GetType ())
                return false;

            return Equals(other as Recorder);
        }

        /// <inheritdoc />
        public bool Equals(Recorder other){
            if ((object)other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            if (this.GetType () != other.GetType ())
                return false;

            // Equality and hashing come entirely from the base class. In is not compared in this
            // class.
            return base.Equals(other);
        }
        #endregion

        /// <inheritdoc />
        public override int GetHashCode()
        {
            var result = base.GetHashCode ();

            return result;
        }

        /// <inheritdoc />
        public override string ToString() {
            // Prints the connected input's ID, or None when In is null.
            return base.ToString () + string.Format (CultureInfo.InvariantCulture, ", Input = {0}", this.In?.ModuleID.ToString () ?? "None");
        }

        /// <inheritdoc />
        public override object DeepClone() {
            // Passes a new Recorder to the base overload to fill, so the clone keeps this exact
            // type.
            return DeepClone(new Recorder());
        }

        /// <inheritdoc />
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType) {
            // Only an In link is accepted, and only from a module whose type is exactly Encoder. A
            // subclass of Encoder is rejected. Every other endpoint returns false.
            switch (endPoint) {
                case ModuleEndpoint.In:
                    return moduleType == typeof(Encoder);
            }

            return false;
        }
    }
}
