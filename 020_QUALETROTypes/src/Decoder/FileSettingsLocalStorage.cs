using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
	/// <summary>
	/// Represents the minimum state of a FileReader module of the local storage type.
	/// </summary>
	[Serializable]
	[DataContract]
	[Api( "The LocalStorage settings of the FileReader Pipeline module." )]
	public class FileSettingsLocalStorage : FileSettingsBase, IEquatable<FileSettingsLocalStorage>, IDeepCloneable
	{
		#region overrides
        public static bool operator ==( FileSettingsLocalStorage left, FileSettingsLocalStorage right )
        {
            if ( Object.ReferenceEquals( left, right ) )
                return true;

            if ( Object.ReferenceEquals( left, null ) || Object.ReferenceEquals( right, null ) )
                return false;

            return left.Equals( right );
        }


		public static bool operator !=( FileSettingsLocalStorage left, FileSettingsLocalStorage right )
		{
		    return !( left == right );
		}

		public override bool Equals( object obj )
		{
			return Equals( obj as FileSettingsLocalStorage );
		}

		public bool Equals( FileSettingsLocalStorage other )
		{
			// Check whether the compared object is null.
			if ( Object.ReferenceEquals( other, null ) )
				return false;

			// Check whether the compared object references the same data.
			if ( Object.ReferenceEquals( this, other ) )
				return true;

			// Check if we are comparing objects of the same type.
			if ( GetType() != other.GetType() )
				return false;

			// This class has no fields of its own, so equality is the base field check. The
			// runtime-type test means a local-storage setting never equals a USB one with the same
			// path.
			return base.Equals( other );
		}

		public override int GetHashCode()
		{
			// Delegates to the base so the hash covers the same fields Equals compares.
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return base.ToString();
		}

		public override object DeepClone()
		{
			// The protected overload fills the new instance with the base name, path and loop
			// flag.
			return DeepClone( new FileSettingsLocalStorage() );
		}

        /// <summary>  
        /// Clones the current instance members of type MediaSettingsBase into a new obj instance of type MediaSettingsBase.
        /// Deep cloning.
        /// </summary>
        protected FileSettingsLocalStorage DeepClone( FileSettingsLocalStorage obj )
        {
            // guard clause
            if ( obj == null )
            {
                // A null target logs to debug output and returns null rather than throwing.
                Debug.WriteLine( "passed-in object to clone is null!" );
                return null;
            }

            // call the base.DeepClone for each base class
            base.DeepClone( obj );
            return obj;
        }
        #endregion
    }
}
