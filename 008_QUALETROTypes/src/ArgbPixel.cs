using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
	/// <summary>
	/// Describes ARGB pixel with its components .
	/// </summary>
	[Serializable]
    [DataContract]
	public class ArgbPixel : IEquatable<ArgbPixel>, IDeepCloneable
	{
		#region Construction / Initialization
		/// <summary>
		/// <see cref="ArgbPixel"/> default constructor. 
		/// </summary>
		public ArgbPixel()
		{
			// Default is opaque black: all colour channels 0 and Alpha at its maximum of 255.
			Red = Green = Blue = 0;
			Alpha = 255;
        }
        #endregion

        #region Attributes / Properties
        /// <summary>
        /// Describes red component value.
        /// </summary>
        [DataMember]
		public byte Red { get; set; }
        /// <summary>
        /// Describes green component value.
        /// </summary>
        [DataMember]
        public byte Green { get; set; }
        /// <summary>
        /// Describes blue component value.
        /// </summary>
        [DataMember]
        public byte Blue { get; set; }
        /// <summary>
        /// Describes alpha component value.
        /// </summary>
        [DataMember]
        public byte Alpha { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Compare two <see cref="ArgbPixel"/> items for equality. 
        /// </summary>
        /// <param name="left">first object to compare.</param>
        /// <param name="right">Second object to compare</param>
        /// <returns>True if objects compare equal. False if not.</returns>
        public static bool operator ==(ArgbPixel left, ArgbPixel right)
		{
			// ReferenceEquals is used rather than == so this check does not call the operator
			// again. Two nulls compare equal.
			if (ReferenceEquals(left, right))
				return true;
			// Exactly one null never matches. Otherwise the typed Equals decides.
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.Equals(right);
		}
		/// <summary>
		/// Compare two <see cref="ArgbPixel"/> items for Inequality. 
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>False if objects compare equal. True if not.</returns>
		public static bool operator !=(ArgbPixel left, ArgbPixel right)
		{
			return !(left == right);
		}
		/// <summary>
		/// Indicates whether the current object is equal to another object.=
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.
		/// </returns>
		public override bool Equals(object obj) { return this.Equals(obj as ArgbPixel); }
		/// <summary>
		/// Indicates whether the current object is equal to another object with the same typed paramter
		/// </summary>
		/// <param name="other"> An object to compare with this object. </param>
		/// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
		public bool Equals(ArgbPixel other)
		{
			if (ReferenceEquals(other, null))
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// An instance of a derived type never equals a plain ArgbPixel, even with the same
			// four components.
			if (GetType() != other.GetType())
				return false;
			else
				return (Blue == other.Blue) && (Green == other.Green) && (Red == other.Red) && (Alpha == other.Alpha);
        }
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode() 
		{ 
			// Each step shifts the running value left by 2, ORs in its top two bits and adds the
			// next channel. For B=1, G=2, R=3, A=255 it runs 1, 6, 27, 363.
			int hash = Blue.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.Green.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.Red.GetHashCode();
			hash = ((hash << 2) | (hash >> 30)) + this.Alpha.GetHashCode();
			return hash;
		}
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override String ToString()
		{
			// Components print in A, R, G, B order, matching the type name rather than the order
			// used by Equals and the hash.
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "ArgbPixel = [{0}, {1}, {2}, {3}]", Alpha, Red, Green, Blue);
        }

		#region IDeepCloneable Members
		/// <summary>
		/// Implements  <see cref="IDeepCloneable"/> interface. 
		/// </summary>
		/// <returns>Cloned object.</returns>
		public virtual object DeepClone()
		{
			// All four components are bytes, so copying the fields gives a full deep copy.
			ArgbPixel newObj = new ArgbPixel();
			newObj.Red = this.Red;
			newObj.Green = this.Green;
			newObj.Blue = this.Blue;
			newObj.Alpha = this.Alpha;
			return newObj;
		}

		#endregion
		#endregion
	}

}
