using System;
using System.Runtime.Serialization;
using ServiceStack.DataAnnotations;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// Describes audio input stream parameters.
	/// This parameter will be given by <see cref="AudioCapture"/>.
	/// The AudioProcessor will adapt his parameters (Resampling,etc) depending on these.
	/// </summary>
	[Serializable]
	[DataContract]
	public class AudioParameters : IEquatable<AudioParameters>, IDeepCloneable
	{
		#region Attributes / Properties
		/// <summary>
		/// Audio sampling rate.
		/// </summary>
		[DataMember]
		public int SamplingRate { get; set; }
		/// <summary>
		/// Sample resolution.
		/// </summary>
		[DataMember]
		public int SampleSize { get; set; }
		/// <summary>
		/// Channel number.
		/// </summary>
		[DataMember]
		public int ChannelCount { get; set; }
		/// <summary>
		/// Indicates if the stream is pcm (signed 16bits) or aes (expanded pcm).
		/// </summary>
		[DataMember]
		public bool IsPCM { get; set; }
		#endregion

		#region Methods
		/// <summary>
		/// Compare two <see cref="AudioParameters"/> items for equality. 
		/// </summary>
		/// <param name="left">first object to compare.</param>
		/// <param name="right">Second object to compare</param>
		/// <returns>True if objects compare equal. False if not.</returns>
		public static bool operator ==(AudioParameters left, AudioParameters right)
		{
			// ReferenceEquals keeps this from recursing into the operator. Two nulls are equal and
			// one null never is.
			if (ReferenceEquals(left, right))
				return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.Equals(right);
		}
		/// <summary>
		/// Compare two <see cref="AudioParameters"/> items for Inequality. 
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>False if objects compare equal. True if not.</returns>
		public static bool operator !=(AudioParameters left, AudioParameters right)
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
		public override bool Equals(Object obj) { return this.Equals(obj as AudioParameters); }
		/// <summary>
		/// Indicates whether the current object is equal to another object with the same typed paramter
		/// </summary>
		/// <param name="other"> An object to compare with this object. </param>
		/// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
		public bool Equals(AudioParameters other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// Only identical runtime types match, and then all four fields must agree.
			if (this.GetType() != other.GetType())
				return false;
			else
				return (SamplingRate == other.SamplingRate) && (SampleSize == other.SampleSize) && (ChannelCount == other.ChannelCount) && (IsPCM == other.IsPCM);
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// Return <seealso cref="Object.GetHashCode">GetHashCode</seealso> results.
		/// </summary>
		/// <returns>A hash code for the current System.Object.</returns>
		public override Int32 GetHashCode() {
			// For 48000 Hz, 16 bits, 2 channels and PCM, the steps run 48000, 192016, 768066,
			// 3072265 (true adds 1).
			int hash = this.SamplingRate.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.SampleSize.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.ChannelCount.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.IsPCM.GetHashCode();
			return hash; 
		}
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override String ToString()
		{
			// Invariant culture keeps the numbers free of locale-specific separators.
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "Sampling Rate = {0} Hz, Sample size = {1} bits, {2} Channels, IsPCM = {3}", SamplingRate, SampleSize, ChannelCount, IsPCM);
		}
		#region IDeepCloneable Members
		/// <summary>
		/// Implements  <see cref="ICloneable"/> interface. 
		/// </summary>
		/// <returns>Cloned object.</returns>
		public virtual object DeepClone()
		{
			// No constructor is defined, so a new instance starts at 0 and false before the copy.
			// All fields are value types.
			AudioParameters newObj = new AudioParameters();
			newObj.SamplingRate = this.SamplingRate;
			newObj.SampleSize = this.SampleSize;
			newObj.ChannelCount = this.ChannelCount;
			newObj.IsPCM = this.IsPCM;
            return newObj;
		}
		#endregion
		#endregion
	}
}
