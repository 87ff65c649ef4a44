namespace QUALETRO.Types
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    using ServiceStack;

    /// <summary>Object containing a ladder level settings</summary>
    [DataContract]
    [Serializable]
    public class HLSLadderLevelSettings : IEquatable<HLSLadderLevelSettings>, IDeepCloneable
    {       
        /// <summary>
        /// Initializes a new instance of the <see cref="HLSLadderLevelSettings"/> class.
        /// </summary>
        public HLSLadderLevelSettings()
        {
            // A fresh Size and an empty Description mean a new instance never holds null in these
            // two members.
            LadderVideoSize = new Size();
            Description = string.Empty;
        }

        /// <summary>Gets or sets the ladder video width and height</summary>
        [DataMember]
        public Size LadderVideoSize { get; set; }

        /// <summary>Gets or sets the ladder conversion bit rate, in kbps</summary>
        [DataMember]
        public int VideoBitRate { get; set; } = 0;

        /// <summary>Gets or sets the ladder count</summary>
        [DataMember]
        public int LadderCount { get; set; } = 0;

        /// <summary>Gets or sets a value indicating the ladder index or level of this ladder setting.</summary>
        [DataMember]
        public int LadderIndex { get; set; } = 0;
   
        /// <summary>Gets or sets a value indicating whether this ladder level is enabled.</summary>
        [DataMember]
        public bool IsEnabled { get; set; } = true;

        /// <summary>Gets or sets the frame rate divider. 1 (default) means no divider, so 1:1, 2 means 60->30, 4 means 60->15 </summary>
        [DataMember]
        public int FrameRateDivider { get; set; } = 1;


        /// <summary>Gets or sets the  description</summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>Equals operator override</summary>
        /// <param name="left">Left parameter</param>
        /// <param name="right">Right parameter</param>
        /// <returns>True if left and right parameters are same.</returns>
        public static bool operator ==(HLSLadderLevelSettings left, HLSLadderLevelSettings right)
        {
            if (object.ReferenceEquals(left, right))
            {
                return true;
            }

            // Casting to object keeps these checks off this operator, which would otherwise
            // recurse.
            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }

            return left.Equals(right);
        }

        /// <summary>Not Equals operator override</summary>
        /// <param name="left">Left parameter</param>
        /// <param name="right">Right parameter</param>
        /// <returns>True if left and right parameters are not same.</returns>
        public static bool operator !=(HLSLadderLevelSettings left, HLSLadderLevelSettings right)
        {
            return !(left == right);
        }

        /// <summary>Gets Equals override</summary>
        /// <param name="obj">Object to compare to</param>
        /// <returns>True if objects are the same, false otherwise</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as HLSLadderLevelSettings);
        }

        /// <summary>Gets object Equals routine.</summary>
        /// <param name="other">Other object to compare to.</param>
        /// <returns>True if equals, false on compare failure.</returns>
        public bool Equals(HLSLadderLevelSettings other)
        {
            if ((object)other == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Instances of a derived type never compare equal to a base instance.
            if (GetType() != other.GetType())
            {
                return false;
            }

            // Description is not part of equality, so two levels that differ only in text compare
            // equal.
            bool areEqual =
                this.LadderVideoSize == other.LadderVideoSize &&
                this.LadderCount == other.LadderCount &&
                this.LadderIndex == other.LadderIndex &&
                this.IsEnabled == other.IsEnabled &&
                this.VideoBitRate == other.VideoBitRate &&
                this.FrameRateDivider == other.FrameRateDivider;

            return areEqual;
        }

        /// <summary>Gest Hash value override.</summary>
        /// <returns>Hash code int value.</returns>
        public override int GetHashCode()
        {
            int hash = 0;

            // Starting from zero, each step shifts the running value two bits and adds the next
            // field, so field order changes the result.
            hash = ((hash << 2) | (hash >> 30)) + this.LadderVideoSize.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.VideoBitRate.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.LadderCount.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.LadderIndex.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.IsEnabled.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.FrameRateDivider.GetHashCode();
            return hash;
        }

        /// <summary>Gets the ToString override.</summary>
        /// <returns>ToString value.</returns>
        public override string ToString()
        {
            // Placeholders 3 and 2 print the index before the count, so the third level of four
            // reads "2/4".
            return string.Format(CultureInfo.InvariantCulture, 
                "Ladder level settings for stream videoMode = {0} VideoBitRate {1} ladders {3}/{2} IsEnabled= {4} FpsRateDivider = {5}", 
                this.LadderVideoSize.ToString(), 
                this.VideoBitRate,
                this.LadderCount, 
                this.LadderIndex,
                this.IsEnabled,
                this.FrameRateDivider);
        }

        /// <summary>Gets the IDeepCloneable interface implementation.</summary>
        /// <returns>Object clone</returns>
        public virtual object DeepClone()
        {
            HLSLadderLevelSettings clone = new HLSLadderLevelSettings();

            // The size gets its own copy, so later edits to the clone's size leave the original
            // untouched. A null size stays null.
            clone.LadderVideoSize = (this.LadderVideoSize?.DeepClone() as Size);
            clone.VideoBitRate = this.VideoBitRate;
            clone.LadderCount = this.LadderCount;
            clone.LadderIndex = this.LadderIndex;
            clone.IsEnabled = this.IsEnabled;
            clone.FrameRateDivider = this.FrameRateDivider;
            // The string is shared, which is harmless because strings cannot be changed.
            clone.Description = this.Description;

            return clone;
        }
    }
}
