using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using ServiceStack.DataAnnotations;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// <see cref="AVProcessor"/> specific settings. 
	/// </summary>
	[Serializable]
	[DataContract]
	public class AVProcessor : ModuleBase<AVProcessorSettings>, IInModules, IOutModules
	{
		#region Construction / Initialization
		/// <summary>
		/// <see cref="AVProcessor"/> constructor.
		/// </summary>
		public AVProcessor()
		{
			// Both lists start empty, so connections can be added without null checks.
			Ins = new List<IModule>();
			Outs = new List<IModule>();
        }
        #endregion

        #region Attributes / Properties
        /// <summary>
        /// Defines processor inputs. 
        /// </summary>
        [DataMember]
        public List<IModule> Ins { get; set; }

        /// <summary>
        /// Defines processor outputs. 
        /// </summary>
        [DataMember]
        public List<IModule> Outs { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Compare two <see cref="AVProcessor"/> items for equality. 
        /// </summary>
        /// <param name="left">first object to compare.</param>
        /// <param name="right">Second object to compare</param>
        /// <returns>True if objects compare equal. False if not.</returns>
        public static bool operator ==(AVProcessor left, AVProcessor right)
		{
			// Two nulls compare equal and one null never does. Otherwise value equality decides.
			if (ReferenceEquals(left, right))
				return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.Equals(right);
		}
		/// <summary>
		/// Compare two <see cref="AVProcessor"/> items for Inequality. 
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>False if objects compare equal. True if not.</returns>
		public static bool operator !=(AVProcessor left, AVProcessor right)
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
		public override bool Equals(Object obj) { return this.Equals(obj as AVProcessor); }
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
			// Only the exact same runtime type reaches the typed comparison.
			if (this.GetType() != other.GetType())
				return false;
			else
				return Equals(other as AVProcessor);
		}
		/// <summary>
		/// Indicates whether the current object is equal to another AVProcessor object.
		/// </summary>
		/// <param name="other"> An object to compare with this object. </param>
		/// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
		public bool Equals(AVProcessor other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// Equality is the base module state only. Ins and Outs are not compared.
			if (this.GetType() != other.GetType())
				return false;
			else
				return (base.Equals(other as ModuleBase<AVProcessorSettings>));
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
			// Null lists print as 0 instead of throwing.
			return base.ToString() + String.Format(System.Globalization.CultureInfo.InvariantCulture, ", {0} Inputs : {1}, {2} Outputs : {3}", Ins?.Count ?? 0, ModuleBase<EncoderSettings>.FormatIDsFromModuleCollection(Ins), Outs?.Count ?? 0, ModuleBase<EncoderSettings>.FormatIDsFromModuleCollection(Outs));
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Implements <see cref="ICloneable"/> interface. 
        /// </summary>
        /// <returns>Cloned object.</returns>
        public override Object DeepClone()
		{
			return DeepClone( new AVProcessor());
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
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    // Inputs are only the processor-source stages and ancillary capture. An audio
                    // capture has to pass through an AudioProcessorSource first.
                    return moduleType == typeof(VideoProcessorSource) || moduleType == typeof(AudioProcessorSource) || moduleType == typeof(AncillaryCapture);
                case ModuleEndpoint.Out:
                    // LocalVideoOutput is matched by its simple type name, so any type with that
                    // name in any namespace passes. Renaming that type stops it from connecting.
                    return moduleType == typeof(Encoder) || moduleType.Name == "LocalVideoOutput";
            }
            // Any other endpoint value is refused.
            return false;
        }

        #endregion
    }
}
