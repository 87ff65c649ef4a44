using System;
using System.Runtime.Serialization;
using ServiceStack.DataAnnotations;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// Describes an <see cref="AudioProcessorSource"/>.
	/// Children nodes define the amount of audio channels we want to play out or encode.
	/// </summary>
	[Serializable]
	[DataContract]
	public class AudioProcessorSourceSettings : IEquatable<AudioProcessorSourceSettings>, IDeepCloneable
	{
		#region Attributes / Properties
		/// <summary>
		/// Per-instance hash value, taken at construction and never changed afterwards.
		/// </summary>
		private Int32 hash;
        static private Int32 lastHash = 1;
        #endregion

        #region Methods
        /// <summary>
        /// <see cref="AudioProcessorSourceSettings"/> constructor.
        /// </summary>
        public AudioProcessorSourceSettings()
        {
            // Interlocked keeps each instance's number distinct even when instances are created on
            // several threads. The first instance gets 2.
            hash = System.Threading.Interlocked.Increment(ref lastHash);
        }   

        /// <summary>
        /// Compare two <see cref="AudioProcessorSourceSettings"/> items for equality. 
        /// </summary>
        /// <param name="left">first object to compare.</param>
        /// <param name="right">Second object to compare</param>
        /// <returns>True if objects compare equal. False if not.</returns>
        public static bool operator ==(AudioProcessorSourceSettings left, AudioProcessorSourceSettings right)
		{
			if (ReferenceEquals(left, right))
				return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.Equals(right);
		}
		/// <summary>
		/// Compare two <see cref="AudioProcessorSourceSettings"/> items for Inequality. 
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>False if objects compare equal. True if not.</returns>
		public static bool operator !=(AudioProcessorSourceSettings left, AudioProcessorSourceSettings right)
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
		public override bool Equals(Object obj) { return this.Equals(obj as AudioProcessorSourceSettings); }
		/// <summary>
		/// Indicates whether the current object is equal to another object with the same typed paramter
		/// </summary>
		/// <param name="other"> An object to compare with this object. </param>
		/// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
		public bool Equals(AudioProcessorSourceSettings other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// No field holds a setting, so any two instances of the same exact type compare equal.
			if (this.GetType() != other.GetType())
				return false;
			else
				return (true);
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// Return <seealso cref="Object.GetHashCode">GetHashCode</seealso> results.
		/// </summary>
		/// <returns>A hash code for the current System.Object.</returns>
		public override Int32 GetHashCode() => this.GetType().GetHashCode();
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Implements  <see cref="ICloneable"/> interface. 
		/// </summary>
		/// <returns>Cloned object.</returns>
		public virtual object DeepClone()
		{
			// The new instance draws its own counter value in its constructor; the hash code
			// depends only on the exact type, so the clone hashes like the source.
			return DeepClone(new AudioProcessorSourceSettings());
		}
		/// <summary>
		/// Copies the elements of a class and all heritated classes reflecting AudioProcessorSourceSettingsClass class.
		/// </summary>
		/// <param name="obj"> AudioProcessorSourceSettingsClass to copy</param>
		/// <returns>AudioProcessorSourceSettingsClass cloned.</returns>
		protected AudioProcessorSourceSettings DeepClone(AudioProcessorSourceSettings obj)
		{
			if (ReferenceEquals(obj, (AudioProcessorSourceSettings)null))
				return null;
            else
            {
                // There is no state to copy, so the target is returned as given.
                return obj;
            }
		}
		#endregion
	}
}
