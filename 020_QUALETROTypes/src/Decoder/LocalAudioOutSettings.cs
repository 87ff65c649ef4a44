using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
	/// <summary>
	/// Represents the minimum state of a LocalAudioOut module.
	/// </summary>
	[Serializable]
	[DataContract]
	[Api( "The settings of the LocalAudioOut Pipeline module." )]
	public class LocalAudioOutSettings : IEquatable<LocalAudioOutSettings>, IDeepCloneable
	{
		/// <summary>
		/// LocalAudioOut also reads this value as its PortIndex.
		/// </summary>
		[DataMember]
		[ApiMember( Name = "OutputIndex", Description = "The audio output index.", IsRequired = true )]
		public int OutputIndex { get; set; }

		[DataMember]
		[ApiMember( Name = "Enable", Description = "Boolean value indicating whether or not the audio output is enabled.", IsRequired = true )]
		public bool Enable { get; set; }

		[DataMember]
		[ApiMember( Name = "Mute", Description = "Boolean value indicating whether or not the audio output is muted." )]
		public bool Mute { get; set; }

		[DataMember]
		[ApiMember( Name = "VolumeLevel", Description = "The volume level of this audio output. This value must be between 0 and 100. Default is 50." )]
		public uint VolumeLevel { get; set; } = 50; // default level is 50%

		#region Equality overrides
		public static bool operator ==( LocalAudioOutSettings left, LocalAudioOutSettings right )
		{
			if ( Object.ReferenceEquals( left, right ) )
				return true;

			// Reference checks come first so null operands never reach Equals; two nulls are
			// equal.
			if ( Object.ReferenceEquals( left, null ) || Object.ReferenceEquals( right, null ) )
				return false;

			return left.Equals( right );
		}

		public static bool operator !=( LocalAudioOutSettings left, LocalAudioOutSettings right )
		{
			return !( left == right );
		}

		public override bool Equals( object obj )
		{
			return Equals( obj as LocalAudioOutSettings );
		}

		public bool Equals( LocalAudioOutSettings other )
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

			// All four fields must match, and so must the runtime type, so a subclass instance
			// never equals a base one.
			return ( OutputIndex == other.OutputIndex )
				&& ( Enable == other.Enable )
				&& ( Mute == other.Mute )
				&& ( VolumeLevel == other.VolumeLevel );
		}

		public override int GetHashCode()
		{
			// Hashes the same four fields that Equals compares.
			var hash = new HashCodeBuilder();

			hash.Add( OutputIndex );
			hash.Add( Enable );
			hash.Add( Mute );
			hash.Add( VolumeLevel );

			return hash;
		}

		public override string ToString()
		{
			// No culture is passed, so the current culture formats the values.
			return String.Format( "OutputIndex = {0}, Enable = {1}, Mute = {2}, VolumeLevel = {3}",
				                  OutputIndex,
				                  Enable,
				                  Mute,
				                  VolumeLevel
						);
		}
		#endregion

		/// <summary>
		/// Clones an instance of the current class using interface IDeepCloneable.DeepClone().
		/// </summary>
		/// <returns></returns>
		public virtual object DeepClone()
		{
			// This method is virtual so a subclass can return its own type. The protected overload
			// copies the four fields.
			return DeepClone( new LocalAudioOutSettings() );
		}

		/// <summary>  
		/// Clones the current instance members of type LocalAudioOutSettings into a new obj instance of type LocalAudioOutSettings.
		/// </summary>
		protected LocalAudioOutSettings DeepClone( LocalAudioOutSettings obj )
		{
			// guard clause
			if ( obj == null )
			{
				// A null target logs to debug and returns null.
				Debug.WriteLine( "passed-in object to clone is null!" );
				return null;
			}

			// clone the LocalAudioOutSettings class members
			obj.OutputIndex = this.OutputIndex;
			obj.Enable = this.Enable;
			obj.Mute = this.Mute;
			obj.VolumeLevel = this.VolumeLevel;

			return obj;
		}
	}
}
