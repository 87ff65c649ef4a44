/*
 * Holds the shared settings of a file source (display name, file path and loop flag) and derives a
 * file URI from the path. Equality needs the same runtime type and equal values in all three
 * fields, and the hash code combines the same three fields. Each subclass makes a fresh instance
 * of its own type in DeepClone() and passes it to the protected DeepClone(obj), which copies the
 * three fields into it and returns it.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder
{
	/// <summary>
	/// Represents the minimum state of a FileReader module.
	/// </summary>
	[Serializable]
	[DataContract]
	[Api( "The base settings of a FileReader Pipeline module." )]
	public abstract class FileSettingsBase : IEquatable<FileSettingsBase>, IDeepCloneable, IStreamIdentity
	{
		#region IStreamIdentity
		[DataMember]
		[ApiMember( Name = "FriendlyName", Description = "The friendly name of the stream." )]
		public string FriendlyName { get; set; }
		#endregion


		/// <summary>
		/// Abstract so each subclass creates an instance of its own type, then fills the shared
		/// fields through the protected DeepClone(FileSettingsBase) below.
		/// </summary>
		public abstract object DeepClone();


		public Uri Uri
		{
			get
			{
				return new UriBuilder
				{
					Scheme = "file",
					Host = "localhost",
					Path = FilePath
				}.Uri;
			}
		}

		public Uri PrettyUri
		{
			get
			{
				// Builds and returns the same URI as Uri.
				return Uri;
			}
		}

		[DataMember]
		[ApiMember( Name = "FilePath", Description = "The file path location." )]
		public string FilePath { get; set; }

		[DataMember]
		[ApiMember( Name = "NoLoop", Description = "Boolean value indicating whether or not the FileReader should play the file in loop. Default is false (always loop)." )]
		public bool NoLoop { get; set; } = false;

		#region overrides
        public static bool operator ==( FileSettingsBase left, FileSettingsBase right )
        {
            // The reference check comes first, so two nulls compare equal without calling Equals.
            if ( Object.ReferenceEquals( left, right ) )
                return true;

            if ( Object.ReferenceEquals( left, null ) || Object.ReferenceEquals( right, null ) )
                return false;

            return left.Equals( right );
        }


	    public static bool operator !=( FileSettingsBase left, FileSettingsBase right )
		{
            return !( left == right );
		}

		public override bool Equals( object obj )
		{
			return Equals( obj as FileSettingsBase );
		}

		public bool Equals( FileSettingsBase other )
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

			// Strings compare by ordinal value here, so a null FriendlyName or FilePath does not
			// equal an empty one.
			return ( FriendlyName == other.FriendlyName ) &&
				   ( FilePath == other.FilePath ) &&
				   ( NoLoop == other.NoLoop );
		}

		/// <summary>
		/// Hashes the same three fields that Equals compares, so equal settings give equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
            var hash = new HashCodeBuilder();

            hash.Add( FriendlyName );
            hash.Add( FilePath );
            hash.Add( NoLoop );

            // The builder is returned through its own conversion to int.
            return hash;
		}

		public override string ToString()
		{
			// A blank or whitespace-only name or path prints as None.
			return String.Format( CultureInfo.InvariantCulture,
								  "FriendlyName = {0}, FilePath = {1}, NoLoop file = {2}",
								  ( string.IsNullOrWhiteSpace( FriendlyName ) ) ? "None" : FriendlyName,
								  ( string.IsNullOrWhiteSpace( FilePath ) ) ? "None" : FilePath,
								  ( NoLoop ) ? "true" : "false"
							);
		}

		/// <summary>  
		/// Clones the current instance members of type MediaSettingsBase into a new obj instance of type MediaSettingsBase.
		/// Deep cloning.
		/// </summary>
		protected FileSettingsBase DeepClone( FileSettingsBase obj )
		{
			// guard clause
			if ( obj == null )
			{
				Debug.WriteLine( "passed-in object to clone is null!" );
				// A null target gives null instead of throwing, so callers must check the result.
				return null;
			}

			// clone the FileSettingsBase class members
			obj.FriendlyName = this.FriendlyName;
			obj.FilePath = this.FilePath;
			obj.NoLoop = this.NoLoop;

			return obj;
		}
        #endregion
    }
}
