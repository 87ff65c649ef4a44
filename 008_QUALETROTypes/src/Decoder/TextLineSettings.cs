/*
 * Holds what a text line draws: the text itself, its position, width and height, a scrolling
 * factor and an ARGB colour. Equals compares all six values. GetHashCode folds them together with
 * shift-and-add steps. ToString prints them with invariant culture. DeepClone copies the value
 * fields and clones Position and ArgbPixel through their own DeepClone, so the copy shares no
 * nested objects with the source.
 */
using ServiceStack;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class TextLineSettings : IEquatable<TextLineSettings>, IDeepCloneable
    {
        /// <summary>
        /// Starts as an empty string. Null or whitespace text hashes as 0 and is printed as "None".
        /// </summary>
        [DataMember]
        public string TextLine { get; set; }

        [DataMember]
        public Position TextPosition { get; set; }

        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Height { get; set; }

        /// <summary>
        /// Compared with exact float equality in Equals, so values that differ only by rounding
        /// make two settings unequal.
        /// </summary>
        [DataMember]
        public float ScrollingFactor { get; set; }

        /// <summary>
        /// Defaults to red, green and blue all 0 with alpha 0xFF.
        /// </summary>
        [DataMember]
        public ArgbPixel Color { get; set; }

        /// <summary>
        /// Gives every reference-typed property a non-null value, which GetHashCode and ToString
        /// rely on for TextPosition and Color.
        /// </summary>
        public TextLineSettings() : base()
        {
            TextLine = string.Empty;
            TextPosition = new() { X = 0, Y = 0 };
            Width = 0;
            Height = 0;
            ScrollingFactor = 0;
            Color = new() { Red = 0, Green = 0, Blue = 0, Alpha = 0xFF };
        }

        #region == operators ========================================================================= operators ==
        public static bool operator ==(TextLineSettings left, TextLineSettings right)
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

        public static bool operator !=(TextLineSettings left, TextLineSettings right)
        {
            return !(left == right);
        }

        #endregion == operators ==
        #region == IEquatable < IDevice > ================================================================

        public override bool Equals(object obj) => Equals(obj as TextLineSettings);

        /// <summary>
        /// All six values must match. TextPosition and Color are compared with their own ==
        /// operators.
        /// </summary>
        public bool Equals(TextLineSettings other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            bool b1 = this.TextLine == other.TextLine;

            bool b2 = TextPosition == other.TextPosition;

            bool b3 = Width == other.Width;

            bool b4 = Height == other.Height;

            bool b5 = ScrollingFactor == other.ScrollingFactor ;

            bool b6 = Color == other.Color;

            bool equals = b1 && b2 && b3 && b4 && b5 && b6;
            return equals;
        }
        #endregion == IEquatable < IDevice > ==
        #region == overrides ================================= == overrides =============================

        /// <summary>
        /// Each step shifts the running hash left by 2, ORs in its top bits shifted down by 30,
        /// then adds the next value. Example: a running value of 5 becomes 20, and adding Width 640
        /// gives 660.
        /// </summary>
        public override int GetHashCode()
        {
            // Null or whitespace text starts the hash at 0. Equals still compares the strings
            // exactly, so "" and " " hash alike but are not equal.
            int hash = string.IsNullOrWhiteSpace(this.TextLine) ? 0 : this.TextLine.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + TextPosition.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Width.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Height.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Color.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + ScrollingFactor.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Whitespace-only text is shown as "None", like null.
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "TextLine = {0}, Position = {1}, Width = {2}, " +
                "Height = {3}, ScrollingFactor = {4}, Color = {5}",
                string.IsNullOrWhiteSpace(this.TextLine) ? "None" : this.TextLine, TextPosition.ToString(), Width,
                Height, ScrollingFactor, Color.ToString());
        }
        #endregion == overrides ==
        #region == IDeepCloneable ==================================================================
        public virtual object DeepClone() => DeepClone(new TextLineSettings());

        /// <summary>
        /// Returns null for a null target. The string is assigned directly because strings are
        /// immutable, while Position and Color are cloned, and a null one stays null.
        /// </summary>
        protected TextLineSettings DeepClone(TextLineSettings obj)
        {
            if (obj == null) { return null; }

            obj.TextLine = this.TextLine;
            obj.TextPosition = (TextPosition?.DeepClone() as Position);
            obj.Width = Width;
            obj.Height = Height;
            obj.ScrollingFactor = ScrollingFactor;
            obj.Color = (Color?.DeepClone() as ArgbPixel);
            return obj;
        }
        #endregion == IDeepCloneable ==
    }
}
