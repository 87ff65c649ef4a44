using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Threading;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
	/// <summary>
	/// Represents the minimum state of a Decoder module.
	/// </summary>
	[Serializable]
	[DataContract]
	[Api( "The Settings of a decoder module." )]
	public class DecoderSettings : IEquatable<DecoderSettings>, IDeepCloneable
	{
		/// <summary>
		/// Each instance draws its own hash from a shared counter, and Interlocked keeps each draw
		/// unique across threads. The first instance gets 2 because the counter starts at 1.
		/// </summary>
		private int hash;
		static private int lastHash = 1;


		/// <summary>
		/// Initializes a new instance of the <see cref="DecoderSettings"/> class.
		/// </summary>
		public DecoderSettings()
		{
			hash = Interlocked.Increment( ref lastHash );
		}

		#region overrides
        public static bool operator ==( DecoderSettings left, DecoderSettings right )
        {
            if ( Object.ReferenceEquals( left, right ) )
                return true;

            if ( Object.ReferenceEquals( left, null ) || Object.ReferenceEquals( right, null ) )
                return false;

            return left.Equals( right );
        }


		public static bool operator !=( DecoderSettings left, DecoderSettings right )
		{
		    return !( left == right );
		}

		public override bool Equals( object obj )
		{
			return Equals( obj as DecoderSettings );
		}
    
		public bool Equals( DecoderSettings other )
		{
			//Check whether the compared object is null.
			if ( Object.ReferenceEquals( other, null ) )
				return false;

			//Check whether the compared object references the same data.
			if ( Object.ReferenceEquals( this, other ) )
				return true;

            // Check if we are comparing objects of the same type.
            if ( GetType() != other.GetType() )
                return false;

			// The class has no fields, so any two instances of the same runtime type are equal.
			return true;
		}

		public override int GetHashCode()
		{
			return GetType().GetHashCode();
		}

		public override string ToString()
		{
			// Empty because the class holds no state to show.
			return string.Empty;
		}

		/// <summary>
		/// Clones an instance of the current class using interface IDeepCloneable.DeepClone().
		/// </summary>
		/// <returns></returns>
		public virtual object DeepClone()
		{
			return DeepClone( new DecoderSettings() );
		}

		/// <summary>  
		/// Clones the current instance members of type DecoderSettings into a new obj instance of type DecoderSettings.
		/// </summary>
		protected DecoderSettings DeepClone( DecoderSettings obj )
		{
			// guard clause
			if ( obj == null )
			{
				Debug.WriteLine( "passed-in object to clone is null!" );
				return null;
			}

			// There are no members to copy, so the new instance is returned as given.
			return obj;
		}
		#endregion
	}
}
