using System;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// <see cref="AudioCaptureSettings"/> specific settings. 
	/// </summary>
	[Serializable]
	[DataContract]
	public class AudioCaptureSettings : IEquatable<AudioCaptureSettings>, IDeepCloneable
	{
		#region Construction / Initialization

		/// <summary>
		/// <see cref="AudioCaptureSettings"/> default constructor.
		/// </summary>
		public AudioCaptureSettings() : base() 
		{ 
			// Defaults are stopped, with no action button assigned.
			UserAction = UserAction.Stop;
			ActionButtonID = ActionButtonID.Invalid;
			//audio capture inputs can expect 48KHz or 88.2KHz sample rates. 
			//Having both sample rates enabled on a 3G output can mess it up.
			//For this reason lets always be very explicit about the sample rate
			//that we expect. The API can send us either 48KHz or 88.2KHz so
			//lets default to 48000Hz and let the user change it if desired.
			ExpectedAudioSamplingFormat = AudioSamplingFormat.SampleAt16Bit16Ch48000Hz;
			//backward compatibility
			FailSafeAudioEnabled = false;
            //by default PCM mode is disabled.
            EnablePCMMode = false;
		}
		#endregion

		#region Attributes / Properties
		/// <summary>
		/// Defines the way the video capture module shall take over the data.
		/// </summary>
		[DataMember]
		public UserAction UserAction { get; set; }
		/// <summary>
		/// Defines the light button id to trigger the auto switch wthin the <see cref= "VideoCaptureSettings" />
		/// This parameter is ignored if the <see cref="UserAction"/> parameter
		/// </summary>
		[DataMember(IsRequired = false)]
		public ActionButtonID ActionButtonID { get; set; }
		/// <summary>
		/// Defines whether the audio capture module should match the audio capture sampling rate to the input sampling rate.
		/// This is important if working with HD-SDI inputs where the embedded audio sampling shall be set to the corresponding 
		/// audio capture sampling rate (ignoring whether video or audio capture is in auto mode)
		/// </summary>
		[DataMember(IsRequired = false)]
		public AudioSamplingFormat ExpectedAudioSamplingFormat { get; set; }
		/// <summary>
		/// Value indicating whether failsafe audio should be enabled.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool FailSafeAudioEnabled { get; set; }

        /// <summary>
        /// Value indicating whether PCM mode should be enabled.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnablePCMMode { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Compare two <see cref="AudioCaptureSettings"/> items for equality. 
        /// </summary>
        /// <param name="left">first object to compare.</param>
        /// <param name="right">Second object to compare</param>
        /// <returns>True if objects compare equal. False if not.</returns>
        public static bool operator ==(AudioCaptureSettings left, AudioCaptureSettings right)
		{
			if (ReferenceEquals(left, right))
				return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.Equals(right);
		}
		/// <summary>
		/// Compare two <see cref="AudioCaptureSettings"/> items for Inequality. 
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>False if objects compare equal. True if not.</returns>
		public static bool operator !=(AudioCaptureSettings left, AudioCaptureSettings right)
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
		public override bool Equals(Object obj) { return this.Equals(obj as AudioCaptureSettings); }
		/// <summary>
		/// Indicates whether the current object is equal to another object with the same typed paramter
		/// </summary>
		/// <param name="other"> An object to compare with this object. </param>
		/// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
		public bool Equals(AudioCaptureSettings other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			if (this.GetType() != other.GetType())
				return false;
			// These four fields are always compared.
			bool equal = ((this.UserAction == other.UserAction) && (this.ActionButtonID == other.ActionButtonID) &&
				(this.FailSafeAudioEnabled == other.FailSafeAudioEnabled) && (this.EnablePCMMode == other.EnablePCMMode));
			// ExpectedAudioSamplingFormat only counts while failsafe audio is on. With it off, two
			// settings that differ only in that format compare equal.
			if(equal && this.FailSafeAudioEnabled)
            {
				equal = (this.ExpectedAudioSamplingFormat == other.ExpectedAudioSamplingFormat);
            }
			return equal;
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// Return <seealso cref="Object.GetHashCode">GetHashCode</seealso> results.
		/// </summary>
		/// <returns>A hash code for the current System.Object.</returns>
		public override Int32 GetHashCode() {
			// Mixing follows the same rule as Equals, so equal settings always hash alike.
			int hash = UserAction.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.ActionButtonID.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.FailSafeAudioEnabled.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.EnablePCMMode.GetHashCode();
            // The format is folded in only when failsafe audio is on, matching Equals.
            if (this.FailSafeAudioEnabled)
            {
                hash = ((hash << 2) | (hash >> 30)) + this.ExpectedAudioSamplingFormat.GetHashCode();
            }
            else
            {
				// With failsafe off the value is still shifted one more step but nothing is added,
				// so the format cannot affect the result.
				hash = ((hash << 2) | (hash >> 30));
			}
			return hash; 
		}
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override String ToString()
		{
			// The format is printed whatever the failsafe flag is, even though equality may ignore
			// it.
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "User action = {0}, ActionButton = {1}, Matching audio sampling rate to capture {2} Failsafe audio = {3}, Enable PCM = {4}", 
				UserAction, ActionButtonID, ExpectedAudioSamplingFormat, FailSafeAudioEnabled, EnablePCMMode);
		}

		#region IDeepCloneable Members
		/// <summary>
		/// Implements  <see cref="ICloneable"/> interface. 
		/// </summary>
		/// <returns>Cloned object.</returns>
		public virtual object DeepClone()
		{
			// Builds a fresh instance and fills it through the protected overload, so a derived
			// class can reuse the copy step.
			return DeepClone(new AudioCaptureSettings());
		}
		/// <summary>
		/// Copies the elements of a class and all heritated classes reflecting <see cref="AudioCaptureSettings"/>  class.
		/// </summary>
		/// <param name="obj"> <see cref="AudioCaptureSettings"/> to copy</param>
		/// <returns><see cref="AudioCaptureSettings"/> cloned.</returns>
		protected AudioCaptureSettings DeepClone(AudioCaptureSettings obj)
		{
			// Returns null only when no target is given. Otherwise every field is copied onto it,
			// and all of them are value types.
			if (ReferenceEquals(obj, (AudioCaptureSettings)null))
				return null;
			else
			{
				obj.UserAction = this.UserAction;
				obj.ActionButtonID = this.ActionButtonID;
				obj.ExpectedAudioSamplingFormat = this.ExpectedAudioSamplingFormat;
				obj.FailSafeAudioEnabled = this.FailSafeAudioEnabled;
				obj.EnablePCMMode = this.EnablePCMMode;
                return obj;
			}
		}
		#endregion
		#endregion
	}

}
