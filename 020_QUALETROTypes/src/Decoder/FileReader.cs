using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Text;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
	/// <summary>
	/// Represents a file reader module.
	/// For normal source clip,  the file will loop without inject internal
	/// switching signals.
	/// For external switching source, the file will not loop, but will inject
	/// internal switching signals.
	/// For PlayList, it is controlled by PlayList itself.
	/// </summary>
	[Serializable]
	[DataContract]
	[Api( "The FileReader Pipeline module." )]
	public class FileReader<TMediaSettings> : ModuleBase<TMediaSettings>, IOutModule, IEquatable<FileReader<TMediaSettings>>, IStreamContent where TMediaSettings : FileSettingsBase, new()
	{
		public FileReader() : base()
		{
		}

		/// <summary>
		/// The file reader output.
		/// </summary>
		[DataMember]
		[ApiMember( Name = "Out", Description = "The module connected at the output of this module. The FileReader.Out can only be a Decoder module, or remains unconnected if it is used in a PlayListItem or a ScheduleItem." )]
		public IModule Out { get; set; }

		#region IStreamIdentity
		public string FriendlyName
		{
			get
			{
				// Null when Settings is unset, rather than throwing.
				return Settings?.FriendlyName;
			}
		}
		#endregion


        #region IStreamContent
		public Uri Uri
		{
			get
			{
				return Settings?.Uri ?? null;
			}
		}

		public Uri PrettyUri
		{
			get
			{
				return Settings?.PrettyUri ?? null;
			}
		}

		public Uri EncoderUri
		{
			get
			{
				// A file source has no encoder, so this is always null.
				return null;
			}
		}
        #endregion


		#region overrides
		public static bool operator ==( FileReader<TMediaSettings> left, FileReader<TMediaSettings> right )
		{
            // Reference checks come first so null operands never reach Equals; two nulls are
            // equal.
            if ( Object.ReferenceEquals( left, right ) )
                return true;

            if ( Object.ReferenceEquals( left, null ) || Object.ReferenceEquals( right, null ) )
                return false;

            return left.Equals( right );
		}


        public static bool operator !=( FileReader<TMediaSettings> left, FileReader<TMediaSettings> right )
		{
		    return !( left == right );
		}

		/// <summary>
		/// Defers to the base, as Equals does.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals( object obj )
		{
			return Equals( obj as FileReader<TMediaSettings> );
		}

		public override bool Equals( IModule other )
		{
			if ( Object.ReferenceEquals( other, null ) )
				return false;

			if ( Object.ReferenceEquals( this, other ) )
				return true;

			// Check if we are comparing objects of the same type.
			if ( GetType() != other.GetType() )
				return false;

			// The runtime types already match at this point, so the cast cannot yield null.
			return Equals( other as FileReader<TMediaSettings> );
		}

		public bool Equals( FileReader<TMediaSettings> other )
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

			// Equality rests on the base comparison only; Out is not compared.
			return base.Equals( other );
		}

		public override string ToString()
		{
			// A blank or whitespace name prints as None, and so does an unconnected Out.
			return base.ToString() +
			       String.Format( System.Globalization.CultureInfo.InvariantCulture,
			                      ", FileReader Name : {0}, Output : {1}",
				                    ( string.IsNullOrWhiteSpace( FriendlyName ) ) ? "None" : FriendlyName,
			                      Out?.ModuleID.ToString() ?? "None"
			);
		}
    
		public override object DeepClone()
		{
			return DeepClone( new FileReader<TMediaSettings>() );
		}

		/// <summary>
		/// Determines if the current module instance can connect at the specified
		/// module endpoint.
		/// </summary>
		/// <param name="endPoint">The endpoint of this instance.
		/// <para>For example, FileReader only allows FileReader.Out (the output of the FileReader).</para>
		/// </param>
		/// <param name="moduleType">The prospective module type. If Local, this
		/// module can connect at that endpoint.</param>
		/// <returns><c>True</c> if can connect, otherwise, <c>false</c>.</returns>
		/// <seealso cref="IModule.CanConnect(ModuleEndpoint, Type)"/>
		public override bool CanConnect( ModuleEndpoint endPoint, Type moduleType )
		{
			switch ( endPoint )
			{
				case ModuleEndpoint.Out:
					// Only the exact Decoder type is accepted, and only at Out; a FileReader has
					// no input endpoint.
					return moduleType == typeof( Decoder );
			}
			return false;
		}

		/// <summary>  
		/// Clones the current instance members of type ModuleSettingsBase into a new obj instance of type ModuleSettingsBase.
		/// Deep cloning.
		/// </summary>
		protected FileReader<TMediaSettings> DeepClone( FileReader<TMediaSettings> obj )
		{
			// guard clause
			if ( obj == null )
			{
				// A null target logs to the debug output and yields null instead of throwing.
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
