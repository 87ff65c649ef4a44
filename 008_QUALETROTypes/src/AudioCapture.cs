using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.DataAnnotations;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// <see cref="AudioCapture"/> specific settings. 
	/// </summary>
	[Serializable]
	[DataContract]
	public class AudioCapture : ModuleBase<AudioCaptureSettings>, IOutModules
	{
		#region Construction / Initialization
		/// <summary>
		/// <see cref="AudioCapture"/> constructor.
		/// </summary>
		public AudioCapture()
		{
			// Starts with an empty list so Outs is not null before any output is added.
			Outs = new List<IModule>();
        }
        #endregion

        #region Attributes / Properties
        /// <summary>
        /// Audio capture index (1 based)
        /// </summary>
        [DataMember]
        public int PortIndex { get; set; }

        /// <summary>
        /// Defines capture outputs. 
        /// </summary>
        [DataMember]
        public List<IModule> Outs { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Compare two <see cref="AudioCapture"/> items for equality. 
        /// </summary>
        /// <param name="left">first object to compare.</param>
        /// <param name="right">Second object to compare</param>
        /// <returns>True if objects compare equal. False if not.</returns>
        public static bool operator ==(AudioCapture left, AudioCapture right)
		{
			// Both null gives true and one null gives false. Otherwise value equality decides.
			if (ReferenceEquals(left, right))
				return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.Equals(right);
		}
		/// <summary>
		/// Compare two <see cref="AudioCapture"/> items for Inequality. 
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>False if objects compare equal. True if not.</returns>
		public static bool operator !=(AudioCapture left, AudioCapture right)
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
		public override bool Equals(Object obj) { return this.Equals(obj as AudioCapture); }
		/// <summary>
		/// Indicates whether the current object is equal to another IModule interfaced object.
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
			// Only the exact same runtime type can match before the typed comparison runs.
			if (this.GetType() != other.GetType())
				return false;
			else
				return Equals(other as AudioCapture);
		}
        /// <summary>
        /// Indicates whether the current object is equal to another AudioCapture object.
        /// </summary>
        /// <param name="other"> An object to compare with this object. </param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(AudioCapture other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Equality covers the base module state and PortIndex. The Outs list is not compared.
            if (this.GetType() != other.GetType())
                return false;
            else
                return (base.Equals(other as ModuleBase<AudioCaptureSettings>) &&
                    PortIndex == other.PortIndex);
        }
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// Return <seealso cref="Object.GetHashCode">GetHashCode</seealso> results.
		/// </summary>
		/// <returns>A hash code for the current System.Object.</returns>
		public override Int32 GetHashCode() { return this.PortIndex.GetHashCode(); }
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override String ToString()
		{
			// A null Outs prints as 0 outputs instead of throwing.
			return base.ToString() + String.Format(System.Globalization.CultureInfo.InvariantCulture, ", Port index = {0}, {1} Outputs: {2}", PortIndex, Outs?.Count.ToString() ?? "0", ModuleBase<EncoderSettings>.FormatIDsFromModuleCollection(Outs));
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Implements <see cref="ICloneable"/> interface. 
        /// </summary>
        /// <returns>Cloned object.</returns>
        public override Object DeepClone()
		{
			// Passes a fresh instance so the base class and this class each fill in their own
			// fields.
			return DeepClone(new AudioCapture());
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
			// A capture is a pure source. It accepts nothing on its input side and feeds only
			// AudioProcessorSource or AnalogAudioOutput.
			switch (endPoint)
			{
				case ModuleEndpoint.Out:
					return moduleType == typeof(AudioProcessorSource) || moduleType == typeof(AnalogAudioOutput) ;
				case ModuleEndpoint.In:
					return false;
			}
			// Any other endpoint value is refused.
			return false;
        }

        #endregion

        /// <summary>
        /// Copies the elements of a class and all heritated classes reflecting <see cref="ModuleBase{T}"/> class. This method is required by the IModule interface.
        /// </summary>
        /// <param name="obj"> <see cref="AudioCapture"/> to copy. </param>
        /// <returns><see cref="AudioCapture"/> cloned.</returns>
        protected AudioCapture DeepClone(AudioCapture obj)
		{
			// Returns null only when no target is given.
			if (ReferenceEquals(obj, (AudioCapture)null))
				return null;
			else
			{
				// The base part is copied first, then the field this class adds.
				base.DeepClone(obj);
				obj.PortIndex = this.PortIndex;
				return obj;
			}
		}
    }
}
