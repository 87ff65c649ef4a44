using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
	/// <summary>
	/// Output information for a DisplayPort connector, adding the port index of its audio source.
	/// </summary>
	[DataContract]
	[Serializable]
	public class DisplayPortOutputInformation
		: OutputInformation, IEquatable<DisplayPortOutputInformation>, IDeepCloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DisplayPortOutputInformation" /> class.
		/// </summary>
		public DisplayPortOutputInformation()
		{
			// Type is fixed to DisplayPort at construction, and the output starts disabled.
			Type = ConnectorsType.DisplayPort;
			IsEnabled = false;
		}

		/// <summary>
		/// Gets or sets the index of the audio source port.
		/// </summary>
		/// <value>
		/// The index of the audio source port.
		/// </value>
		[DataMember]
		public int AudioSourcePortIndex { get; set; } = 0;

		#region operators

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="left">a.</param>
		/// <param name="right">b.</param>
		/// <returns>true/false.</returns>
		public static bool operator ==(DisplayPortOutputInformation left, DisplayPortOutputInformation right)
		{
			if (ReferenceEquals(left, right))
				return true;

			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;

			return left.Equals(right);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="left">a.</param>
		/// <param name="right">b.</param>
		/// <returns>true/false.</returns>
		public static bool operator !=(DisplayPortOutputInformation left, DisplayPortOutputInformation right)
		{
			return !(left == right);
		}
		#endregion

		#region overrides
		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as DisplayPortOutputInformation);
		}
		#endregion overrides

		#region IEquatable<DisplayPortOutputInformation>
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
		/// </returns>
		public bool Equals(DisplayPortOutputInformation other)
		{
			if (other == null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			if (this.GetType() != other.GetType())
				return false;

			// The inherited port index, enabled flag and type are compared first. The audio source
			// index is checked only when they all match.
			var result = this.PortIndex == other.PortIndex && this.IsEnabled == other.IsEnabled && this.Type == other.Type;
			if (result)
			{
				result = this.AudioSourcePortIndex == other.AudioSourcePortIndex;
			}
			return result;
		}
		#endregion

		#region methods

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="object" />.
		/// </returns>
		public override int GetHashCode()
		{
			unchecked
			{
				// Starts from the base class hash, then folds in the audio source index.
				var result = base.GetHashCode();
				result = ((result << 2) | (result >> 30)) + this.AudioSourcePortIndex.GetHashCode();
				return result;
			}
		}

		/// <summary>
		/// Returns a new instance of this object containing a deep copy of all values
		/// in each field of this instance, including instances referenced by fields of this class.
		/// </summary>
		/// <returns>A cloned instance of the <see cref="DisplayPortOutputInformation" />.</returns>
		public override object DeepClone()
		{
			// As an override, this is also reached when cloning through the base type, so the copy
			// is still a DisplayPortOutputInformation.
			return DeepClone(new DisplayPortOutputInformation());
		}

		/// <summary>
		/// Does a deep copy of this instance and all instances it references.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The populated <paramref name="obj" />, or <c>null</c> if it is <c>null</c>.</returns>
		public DisplayPortOutputInformation DeepClone(DisplayPortOutputInformation obj)
		{
			if (obj == null)
				return null;

			// Inherited members are left to the base overload; only AudioSourcePortIndex is copied
			// here.
			base.DeepClone(obj);

			obj.AudioSourcePortIndex = this.AudioSourcePortIndex;

			return obj;
		}
		#endregion
	}
}
