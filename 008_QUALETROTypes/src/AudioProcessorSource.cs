using System;
using System.Runtime.Serialization;
using ServiceStack.DataAnnotations;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// <see cref="AudioProcessorSource"/> specific settings. 
	/// </summary>
	[Serializable]
	[DataContract]
	public class AudioProcessorSource : ModuleBase<AudioProcessorSourceSettings>, IInModule, IOutModule
	{
		#region Construction / Initialization
		/// <summary>
		/// <see cref="AudioProcessorSource"/> constructor.
		/// </summary>
		public AudioProcessorSource()
		{
        }
        #endregion

        #region Attributes / Properties
        /// <summary>
        /// Defines source input. 
        /// </summary>
        [DataMember]
        public IModule In { get; set; }

        /// <summary>
        /// Defines source output. 
        /// </summary>
        [DataMember]
        public IModule Out { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Compare two <see cref="AudioProcessorSource"/> items for equality. 
        /// </summary>
        /// <param name="left">first object to compare.</param>
        /// <param name="right">Second object to compare</param>
        /// <returns>True if objects compare equal. False if not.</returns>
        public static bool operator ==(AudioProcessorSource left, AudioProcessorSource right)
		{
			// ReferenceEquals avoids recursing into this operator. Two nulls compare equal.
			if (ReferenceEquals(left, right))
				return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.Equals(right);
		}
		/// <summary>
		/// Compare two <see cref="AudioProcessorSource"/> items for Inequality. 
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>False if objects compare equal. True if not.</returns>
		public static bool operator !=(AudioProcessorSource left, AudioProcessorSource right)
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
		public override bool Equals(Object obj) { return this.Equals(obj as AudioProcessorSource); }
		/// <summary>
		/// Indicates whether the current object is equal to another object.
		/// This method is required by the IModule interface.
		/// </summary>
		/// <param name="other"> An object to compare with this object. </param>
		/// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
		public override bool Equals(IModule other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// Different runtime types never match, even when both are modules.
			if (this.GetType() != other.GetType())
				return false;
			else
				return Equals(other as AudioProcessorSource);
		}
		/// <summary>
		/// Indicates whether the current object is equal to another AudioProcessorSource object.
		/// </summary>
		/// <param name="other"> An object to compare with this object. </param>
		/// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
		public bool Equals(AudioProcessorSource other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// Equality is the base module state only. In and Out are not compared.
			if (this.GetType() != other.GetType())
				return false;
			else
				return (base.Equals(other as ModuleBase<AudioProcessorSourceSettings>));
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// Return <seealso cref="Object.GetHashCode">GetHashCode</seealso> results.
		/// </summary>
		/// <returns>A hash code for the current System.Object.</returns>
		public override Int32 GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override String ToString()
		{
			// Unconnected ends print as None. Only the module IDs of the neighbours are shown, not
			// their full text.
			return base.ToString() + String.Format(System.Globalization.CultureInfo.InvariantCulture, ", Input = {0}, Output = {1}", this.In?.ModuleID.ToString() ?? "None", Out?.ModuleID.ToString() ?? "None");
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Implements <see cref="ICloneable"/> interface. 
        /// </summary>
        /// <returns>Cloned object.</returns>
        public override Object DeepClone()
		{
            return DeepClone(new AudioProcessorSource());
        }
        /// <summary>
        /// Check if a new subnode of this node of the given type can be connected.
        /// This method is required by the IModule interface.
        /// </summary>
        /// <param name="endPoint"> Describes the connection direction </param>
        /// <param name="moduleType"> Describes the module type to connect. </param>
        /// <returns></returns>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            // Inputs come only from AudioCapture, AnalogAudioCapture or MicrophoneCapture, and the
            // only output is AVProcessor. A source therefore always sits between a capture and a
            // processor.
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(AudioCapture) || moduleType == typeof(AnalogAudioCapture) || moduleType == typeof(MicrophoneCapture);
                case ModuleEndpoint.Out:
                    return moduleType == typeof(AVProcessor);
            }
            // Any other endpoint value is refused.
            return false;
        }
        #endregion
    }
}
