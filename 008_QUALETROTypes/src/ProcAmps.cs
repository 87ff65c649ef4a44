using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    /// <summary>
    /// Video Proc Amps
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProcAmps : IEquatable<ProcAmps>, IDeepCloneable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProcAmps()
        {
            Brightness = 750;
            Contrast = 10000;
            Saturation = 10000;
            Hue = 0;
        }

        /// <summary>
        /// Gets or sets the luminance intensity.
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Sets the luminance intensity (black level) in IRE units * 100. The range is from 0 to 10000 with a default value of 750 (7.5 IRE).")]
        public int Brightness { get; set; }

        /// <summary>
        /// Gets or sets the relative difference between higher and lower luminance values.
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Sets the relative difference between higher and lower intensity luminance values in IRE units * 100. The range is from 0 to 20000 with a default value of 10000 (100 IRE).")]
        public int Contrast { get; set; }

        /// <summary>
        /// Gets or sets the color intensity.
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Gets or sets the color intensity in IRE units * 100. The range is from 0 to 20000 with a default value of 10000 (100 IRE).")]
        public int Saturation { get; set; }

        /// <summary>
        /// Gets or sets the phase relationship of the chrominance components.
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Gets or sets the phase relationship of the chrominance components in degrees. The range is from 0 to 360 with a default value of 0 degree.")]
        public int Hue { get; set; }

        #region Equality
        /// <summary>
        /// Indicates whether a ProcAmps value is equal to a second ProcAmps value.
        /// </summary>
        /// <param name="left">Template value of amplifier</param>
        /// <param name="right">Value to compare the template with</param>
        /// <returns>True if both values are equal, false otherwise</returns>
        public static bool operator == (ProcAmps left, ProcAmps right) {
            // This also covers both sides being null. The object casts below avoid calling this
            // operator recursively.
            if (object.ReferenceEquals(left, right))
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            return left.Equals(right);
        }

        /// <summary>
        /// Indicates whether a ProcAmps value is not equal to a second ProcAmps value.
        /// </summary>
        /// <param name="left">Template value of amplifier</param>
        /// <param name="right">Value to compare the template with</param>
        /// <returns>True if both values are not equal, false otherwise</returns>
        public static bool operator != (ProcAmps left, ProcAmps right) {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj){
            return Equals(obj as ProcAmps);
        }

        /// <inheritdoc />
        public bool Equals(ProcAmps other){
            if ((object)other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            // An exact type match is required, so a derived instance never equals a plain
            // ProcAmps.
            if (this.GetType () != other.GetType ())
                return false;

            return (Hue == other.Hue) &&
            (Brightness == other.Brightness) &&
            (Contrast == other.Contrast) &&
            (Saturation == other.Saturation) ;
        }
        #endregion

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Rotating by 2 bits before each add makes field order affect the result. Equals and
            // this hash use the same four fields, so a new field must go into both.
            var result = Hue.GetHashCode ();
            result = ((result << 2) | (result >> 30)) + Brightness.GetHashCode();
            result = ((result << 2) | (result >> 30)) + Contrast.GetHashCode();
            result = ((result << 2) | (result >> 30)) + Saturation.GetHashCode();

            return result;
        }

        /// <inheritdoc />
        public override string ToString () {
            // Uses the invariant culture so the text does not vary with the machine's locale.
            return string.Format (CultureInfo.InvariantCulture, "Brightness = {0}, Contrast = {1}, Hue = {2}, Saturation = {3}", Brightness, Contrast, Hue, Saturation);
        }

        /// <inheritdoc />
        public virtual object DeepClone() {
            // All members are ints, so copying them gives a fully independent instance.
            return new ProcAmps() {
                Brightness = Brightness,
                Contrast = Contrast,
                Hue = Hue,
                Saturation = Saturation
            };
        }
    }
}
