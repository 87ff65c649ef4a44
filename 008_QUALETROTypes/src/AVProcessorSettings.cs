using System;
using System.Linq;
using System.Runtime.Serialization;
using ServiceStack.DataAnnotations;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// Defines the settings of an <see cref="AVProcessor"/>. 
	/// </summary>
	[Serializable]
	[DataContract]
	public class AVProcessorSettings : IEquatable<AVProcessorSettings>, IDeepCloneable
	{
		#region Constructor
		/// <summary>
		/// <see cref="AVProcessorSettings"/> constructor.
		/// </summary>
		public AVProcessorSettings()
		{
			// Defaults describe a 1920 x 1080 output. FollowSingleSourceSettings is already true
			// from its initializer, which runs before this body.
			FrameSize = new Size() { Width = 1920, Height = 1080 };
			// Use YUV422_10bits accross the board to avoid the enconding of the unused alpha channel.
			PixelFormat = PixelFormat.YUV422_10bits;
			// Alpha 255 makes the background opaque wherever video does not cover the frame.
			BackgroundColor = new ArgbPixel() { Red = 0, Green = 0, Blue = 0, Alpha = 255 };
			// The rate is numerator over denominator, so 60 / 1 is 60 frames per second.
			FrameRate = new FrameRate() { Numerator = 60, Denominator = 1 };
			// By default the compositor is not kept alive without inputs.
			InputFailSafe = false;
            //By default the AV Processor is on normal operating mode, not in test.
            TestMode = false;
            // The logo defaults to 64 x 64 at position 0, 0. EnableLogo starts false from its
            // initializer.
            LogoSize = new Size() { Width = 64, Height = 64 };
            LogoPosition = new Position() { X = 0, Y = 0 };
        }
        #endregion

        #region Attributes / Properties
        /// <summary>
        /// Defines the output video image size.
        /// </summary>
        [ApiMember(Description = "Image size, width and height", DataType = "object")]
		[DataMember]
		public Size FrameSize { get; set; }
		/// <summary>
		/// Defines the video pixel format.
		/// </summary>
		[ApiAllowableValues("Pixel format", typeof(QUALETRO.Types.PixelFormat))]
		[DataMember]
		public PixelFormat PixelFormat { get; set; }
		/// <summary>
		/// Defines the video frame rate.
		/// </summary>
		[ApiMember(Description = "Framerate, numerator/denominator")]
		[DataMember]
		public FrameRate FrameRate { get; set; }
		/// <summary>
		/// Defines the image background color.
		/// </summary>
		[ApiMember(Description = "Background color whem video doesnt fill frame size")]
		[DataMember]
		public ArgbPixel BackgroundColor { get; set; }
		/// <summary>
		/// Defines a value indicating whether a value indicating to keep alive the compositor without inputs.
		/// </summary>
		[ApiMember(Description = "Value indicating whether a value indicating to keep alive the compositor without inputs.")]
		[DataMember(IsRequired = false)]
		public Boolean InputFailSafe { get; set; }
        /// <summary>
        /// Specifies whether the AV Processor is on test mode or not.
        /// </summary>
        [ApiMember(Description = "Value indicating whether the inputs of the processor are in testmode or not.")]
        [DataMember(IsRequired = false)]
        public bool TestMode { get; set; }
        /// <summary>
        /// Defines a value indicating whether the Logo feature is enabled.
        /// </summary>
        [ApiMember(Description = "Value indicating whether the logo insertion is enable or not.")]
        [DataMember(IsRequired = false)]
        public Boolean EnableLogo { get; set; } = false;
        /// <summary>
        /// Defines the selected logo.
        /// </summary>
        [ApiMember(Description = "Value indicating the name of the selected logo.")]
        [DataMember(IsRequired = false)]
        public string SelectedLogo { get; set; }
        /// <summary>
        /// Defines the logo size (width/height).  
        /// </summary>
        [ApiMember(Description = "Logo size, width and height", DataType = "object")]
        [DataMember(IsRequired = false)]
        public Size LogoSize { get; set; }
        /// <summary>
        /// Defines the logo position (x/y).  
        /// </summary>
        [ApiMember(Description = "Logo position, x and y", DataType = "object")]
        [DataMember(IsRequired = false)]
        public Position LogoPosition { get; set; }
        /// <summary>
        /// Gets/Sets the flag that indicates whether the AVProccessor will use the input's resolution and framerate.
        /// </summary>
        [ApiMember(Description = "True to follow the settings from the input (other settings will be ignored), false will use the processor settings")]
        [DataMember]
        public bool FollowSingleSourceSettings { get; set; } = true;
        #endregion

        #region Methods
        /// <summary>
        /// Compare two <see cref="AVProcessorSettings"/> items for equality. 
        /// </summary>
        /// <param name="left">first object to compare.</param>
        /// <param name="right">Second object to compare</param>
        /// <returns>True if objects compare equal. False if not.</returns>
        public static bool operator ==(AVProcessorSettings left, AVProcessorSettings right)
		{
			// ReferenceEquals avoids recursing into this operator. Two nulls compare equal.
			if (ReferenceEquals(left, right))
				return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.Equals(right);
		}
		/// <summary>
		/// Compare two <see cref="AVProcessorSettings"/> items for Inequality. 
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>False if objects compare equal. True if not.</returns>
		public static bool operator !=(AVProcessorSettings left, AVProcessorSettings right)
		{
			return !(left == right);
		}
		/// <summary>
		/// Indicates whether the current object is equal to another object.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.
		/// </returns>
		public override bool Equals(Object obj) { return this.Equals(obj as AVProcessorSettings); }
		/// <summary>
		/// Indicates whether the current object is equal to another object with the same typed paramter
		/// </summary>
		/// <param name="other"> An object to compare with this object. </param>
		/// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
		public bool Equals(AVProcessorSettings other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// Every property takes part. The nested objects compare through their own == operator,
			// and SelectedLogo compares by string value.
			if (this.GetType() != other.GetType())
				return false;
			else
				return ((FrameSize == other.FrameSize)
                    && (PixelFormat == other.PixelFormat)
					&& (BackgroundColor == other.BackgroundColor)
					&& (FrameRate == other.FrameRate)
					&& (InputFailSafe == other.InputFailSafe) 
					&& (FollowSingleSourceSettings == other.FollowSingleSourceSettings)
                    && (TestMode == other.TestMode)
                    && (EnableLogo == other.EnableLogo)
                    && (LogoSize == other.LogoSize)
                    && (LogoPosition == other.LogoPosition)
                    && (SelectedLogo == other.SelectedLogo));
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// Return <seealso cref="Object.GetHashCode">GetHashCode</seealso> results.
		/// </summary>
		/// <returns>A hash code for the current System.Object.</returns>
		public override Int32 GetHashCode() { 
			// Null references add 0, so a missing frame size, colour, rate, logo size, position or
			// logo name still hashes without throwing.
			int hash = (FrameSize?.GetHashCode() ?? 0);
			// Each step shifts the running value left by 2, ORs in its top two bits and adds the
			// next field, in the same field set that Equals uses.
			hash = ((hash << 2) | (hash >> 30)) + this.PixelFormat.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + (BackgroundColor?.GetHashCode() ?? 0);
			hash = ((hash << 2) | (hash >> 30)) + (this.FrameRate?.GetHashCode() ?? 0);
			hash = ((hash << 2) | (hash >> 30)) + this.InputFailSafe.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.FollowSingleSourceSettings.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.TestMode.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + this.EnableLogo.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + (LogoSize?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + (LogoPosition?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + (SelectedLogo?.GetHashCode() ?? 0);
            return hash;
		}
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override String ToString()
		{
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "Frame size = {0}, Pixel format = {1}, Background color = {2}, Frame rate = {3}, Follow single source settings = {4}, TestMode = {5}, " +
                "EnableLogo = {6}, LogoSize = {7}, LogoPosition = {8}, SelectedLogo = {9}.",
				FrameSize?.ToString() ?? "None!", PixelFormat, BackgroundColor?.ToString() ?? "None", FrameRate?.ToString() ?? "Not specified", InputFailSafe.ToString(), 
                FollowSingleSourceSettings.ToString(), TestMode.ToString(), EnableLogo.ToString(), LogoSize?.ToString() ?? "None!", LogoPosition?.ToString() ?? "None!", SelectedLogo ?? "None!");
		}
		#region ICloneable Members
		/// <summary>
		/// Implements  <see cref="ICloneable"/> interface. 
		/// </summary>
		/// <returns>Cloned object.</returns>
		public virtual object DeepClone()
		{
			// Builds a fresh instance and fills it through the protected overload, so a derived
			// class can reuse the copy step.
			return DeepClone(new AVProcessorSettings());
		}
		/// <summary>
		/// Copies the elements of a class and all heritated classes reflecting AVProcessorSettingsClass class.
		/// </summary>
		/// <param name="obj"> AVProcessorSettingsClass to copy</param>
		/// <returns>AVProcessorSettingsClass cloned.</returns>
		protected AVProcessorSettings DeepClone(AVProcessorSettings obj)
		{
			// Returns null only when no target is given.
			if (ReferenceEquals(obj, (AVProcessorSettings)null))
				return null;
			else
			{
				// Nested objects are cloned through their own DeepClone, so the copy does not
				// share them with this instance. Null stays null.
				obj.FrameSize = FrameSize?.DeepClone() as Size;
				obj.PixelFormat = this.PixelFormat;
				// ArgbPixel's clone copies all four channels into a new pixel.
				obj.BackgroundColor = BackgroundColor?.DeepClone() as ArgbPixel;	
				obj.FrameRate = this.FrameRate?.DeepClone() as FrameRate;
				obj.InputFailSafe = this.InputFailSafe;
				obj.FollowSingleSourceSettings = this.FollowSingleSourceSettings;
                obj.TestMode = this.TestMode;
                obj.EnableLogo = this.EnableLogo;
                obj.LogoSize = LogoSize?.DeepClone() as Size;
                obj.LogoPosition = LogoPosition?.DeepClone() as Position;
                // Strings are immutable, so sharing the reference is enough.
                obj.SelectedLogo = this.SelectedLogo;
                return obj;
			}
		}
		#endregion
        #endregion
    }
}
