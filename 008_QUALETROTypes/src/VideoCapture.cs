using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
	/// <summary>
	/// Video capture module.
	/// </summary>
	[Serializable]
	[DataContract]
	public class VideoCapture : ModuleBase<VideoCaptureSettings>,IOutModules, IEquatable<VideoCapture>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VideoCapture"/> class.
		/// </summary>
		/// FYI this takes care of defaults being null.
		public VideoCapture()
		{
			// Outs starts as an empty list so callers rarely meet null; ToString still handles a
			// null Outs.
			Outs = new List<IModule>();
		}

		/// <summary>
		/// Gets or sets the port index.
		/// </summary>
		[DataMember]
		public int PortIndex { get; set; }

		/// <summary>
		/// Gets or sets the list of output modules connected to this module. Could be <see langword="null"/> but an empty collection is preferred.
		/// </summary>
		[DataMember]
		public List<IModule> Outs { get; set; }

		/// <summary>
		/// Determines whether two video capture objects have the same value. Handles
		/// null values but they are not considered equal to anything else.
		/// </summary>
		/// <param name="left">Left side of operator.</param>
		/// <param name="right">Right side of operator.</param>
		/// <returns>Tru if the two objects have the same value; false otherwise.</returns>
		public static bool operator ==(VideoCapture left, VideoCapture right)
		{
			if (ReferenceEquals(left, right))
			{
				return true;
			}

			if ((left is null) || (right is null))
			{
				return false;
			}

			return left.Equals(right);
		}

		/// <summary>
		/// Determines whether two video capture objects have different values. Handles
		/// null values but they are not considered equal to anything else.
		/// </summary>
		/// <param name="left">Left side of operator.</param>
		/// <param name="right">Right side of operator.</param>
		/// <returns>True if the two objects have different values; false otherwise.</returns>
		public static bool operator !=(VideoCapture left, VideoCapture right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to the specified
		/// <see cref="VideoCapture"/>.
		/// </summary>
		/// <param name="obj">A System.Object value to compare to this instance.</param>
		/// <returns>
		/// A <see cref="bool"/> value having true if obj has the same value as this
		/// instance, and false otherwise.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as VideoCapture);
		}

		/// <summary>
		/// Determines whether the specified VideoCapture is equal to the current <see cref="VideoCapture"/>.
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>
		/// A <see cref="bool"/> value having true if the specified object is equal to the
		/// current object, otherwise false.
		/// </returns>
		/// <remarks>
		/// This is done to make sure there isn't an infinite loop.
		/// </remarks>
		public override bool Equals(IModule other)
		{
			// Override for the IModule form of equality. After the null, reference and type checks
			// it hands over to Equals(VideoCapture).
			if (other is null)
			{
				return false;
			}

			// Check for same instance.
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Types must match.
			if (GetType() != other.GetType())
			{
				return false;
			}

			return Equals(other as VideoCapture);
		}


		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>
		/// A <see cref="bool"/> value having true if the specified object is equal to the
		/// current object, otherwise false.
		/// </returns>
		public bool Equals(VideoCapture other)
		{
			// Check for a null instance.
			if (other is null)
			{
				return false;
			}

			// Check for same instance.
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Types must match.
			if (GetType() != other.GetType())
			{
				return false;
			}

			// Check values
			return
					base.Equals(other) &&
					PortIndex == other.PortIndex;
		}

		/// <summary>
		/// Calculates the hash code for the instance.
		/// </summary>
		/// <returns>
		/// A <see cref="int"/> value representing the hash code for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			// Only the base state and PortIndex are hashed, as in Equals. Outs take no part, so
			// rewiring a capture leaves its hash and equality unchanged.
			int hashCode = base.GetHashCode();

			hashCode = (hashCode << 2) | (hashCode >> 30);
			hashCode += PortIndex.GetHashCode();
			return hashCode;
		}

		/// <summary>
		/// Returns a human-readable string representing the instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the instance.
		/// </returns>
		public override string ToString()
		{
			return base.ToString() +
				string.Format(
					CultureInfo.InvariantCulture,
					", Port index = {0}, {1} Outputs: {2}",
					PortIndex,
					Outs?.Count.ToString() ?? "0",
					FormatIDsFromModuleCollection(Outs));
		}

		/// <summary>
		/// Used to create a deep clone of the object.
		/// </summary>
		/// <returns>Cloned object.</returns>
		public override object DeepClone()
		{
			return DeepClone(new VideoCapture());
		}

        /// <summary>
        /// A capture is a pipeline source. It accepts no inputs and can feed only
        /// VideoProcessorSource modules.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
			switch (endPoint)
			{
				case ModuleEndpoint.Out: return moduleType == typeof(VideoProcessorSource);
				case ModuleEndpoint.In:
					return false;
			}
			return false;
        }

        /// <summary>
        /// Used to create a deep clone of the object.
        /// </summary>
        /// <param name="obj">Object to be cloned.</param>
        /// <returns>Cloned object.</returns>
		protected VideoCapture DeepClone(VideoCapture obj)
		{
			if (obj is null)
			{
				return null;
			}
			// Base state is copied first, then PortIndex.
			base.DeepClone(obj);
			obj.PortIndex = PortIndex;
			return obj;
		}
	}
}
