using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Represents the minimum state of a FileReader module of the USB type.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api( "The USB settings of the FileReader Pipeline module." )]
    public class FileSettingsUSB : FileSettingsBase, IEquatable<FileSettingsUSB>, IDeepCloneable
    {
		#region overrides
		public static bool operator ==( FileSettingsUSB left, FileSettingsUSB right )
        {
            if ( Object.ReferenceEquals( left, right ) )
                return true;

            if ( Object.ReferenceEquals( left, null ) || Object.ReferenceEquals( right, null ) )
                return false;

            return left.Equals( right );
        }


		public static bool operator !=( FileSettingsUSB left, FileSettingsUSB right )
		{
		    return !( left == right );
		}

		public override bool Equals( object obj )
        {
            return Equals( obj as FileSettingsUSB );
        }

        public bool Equals( FileSettingsUSB other )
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

            // Only the inherited FriendlyName, FilePath and NoLoop decide equality. A LocalStorage
            // instance with identical values still differs because the runtime types differ.
            return base.Equals( other );
        }

        public override int GetHashCode()
        {
            // Uses the same fields as Equals, through the base, so equal settings hash alike.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }

		public override object DeepClone()
		{
			// The base copy sets the three inherited members on the fresh USB instance.
			return DeepClone( new FileSettingsUSB() );
		}

        /// <summary>  
        /// Clones the current instance members of type MediaSettingsBase into a new obj instance of type MediaSettingsBase.
        /// Deep cloning.
        /// </summary>
        protected FileSettingsUSB DeepClone( FileSettingsUSB obj )
        {
            // guard clause
            if ( obj == null )
            {
                // For a null target, a debug message is written and null is returned; no exception
                // is raised.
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
