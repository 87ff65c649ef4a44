using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
	/// <summary>
	/// A module that represents the local audio output in the DM Pipeline.
	/// </summary>
	[Serializable]
	[DataContract]
	[Api( "Device's local audio output module." )]
	public class LocalAudioOut : ModuleBase<LocalAudioOutSettings>, IInModule, IEquatable<LocalAudioOut>, IGetPortIndex
	{
		public LocalAudioOut() : base()
		{
		}

		/// <summary>
		/// The audio input.
		/// </summary>
		[DataMember]
		[ApiMember( Name = "In", Description = "The module connected at the input of this module. The LocalAudioOut.In can only be a Decoder module." )]
		public IModule In { get; set; }

		#region IGetPortIndex Implementation
		/// <summary>
		/// Settings must be set; a null Settings throws on read.
		/// </summary>
		public int PortIndex => this.Settings.OutputIndex;
		#endregion
		
		#region Equality

		// Must implement for ServiceStack
		public static bool operator ==( LocalAudioOut left, LocalAudioOut right )
		{
			// A null left equals only a null right. Otherwise Equals decides, and it handles a
			// null right.
			return left?.Equals( right ) ?? Object.ReferenceEquals( right, null );
		}

		// Must implement for ServiceStack
		public static bool operator !=( LocalAudioOut left, LocalAudioOut right )
		{
			return !( left == right );
		}

		// Must implement for ServiceStack
		public override bool Equals( object obj )
		{
			return Equals( obj as LocalAudioOut );
		}

		// Required/ideal from IEquatable<>
		public override bool Equals( IModule other )
		{
			// A module of another class casts to null and compares unequal.
			return Equals( other as LocalAudioOut );
		}

		// Required/ideal form IEquatable<>
		public bool Equals( LocalAudioOut other )
		{
			if ( Object.ReferenceEquals( this, other ) )
				return true;

			if ( Object.ReferenceEquals( other, null ) )
				return false;

			// In is not compared; equality rests on the base alone.
			return base.Equals( other );
		}

		// Must implement for ServiceStack
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion

		#region ToString()

		public override string ToString()
		{
			// An unconnected input prints as None.
			return base.ToString() +
					String.Format( System.Globalization.CultureInfo.InvariantCulture,
					", Input = {0}",
					In?.ModuleID.ToString() ?? "None"
			);
		}
		#endregion

		#region IModule Implementation

		public override object DeepClone()
		{
			return DeepClone( new LocalAudioOut() );
		}

		/// <summary>
		/// Determines if the current module instance can connect at the specified
		/// module endpoint.
		/// </summary>
		/// <param name="endPoint">The endpoint of this instance.
		/// <para>For example, LocalAudioOut allows LocalAudioOut.In (the input of the LocalAudioOut).</para>
		/// </param>
		/// <param name="moduleType">The prospective module type. If Local, this
		/// module can connect at that endpoint.</param>
		/// <returns><c>True</c> if can connect, otherwise, <c>false</c>.</returns>
		/// <seealso cref="IModule.CanConnect(ModuleEndpoint, Type)"/>
		public override bool CanConnect( ModuleEndpoint endPoint, Type moduleType )
		{
			// Any IAudioSource may feed this input, e.g. a Decoder. The output side accepts
			// nothing.
			if ( endPoint == ModuleEndpoint.In && ( typeof( IAudioSource ).GetTypeInfo().IsAssignableFrom( moduleType.GetTypeInfo() ) ) )
				return true;

			return false;
		}

		/// <summary>  
		/// Clones the current instance members of type ModuleSettingsBase into a new obj instance of type ModuleSettingsBase.
		/// Deep cloning.
		/// </summary>
		protected LocalAudioOut DeepClone( LocalAudioOut obj )
		{
			// guard clause
			if ( obj == null )
			{
				// A null target writes a debug message and yields null instead of throwing.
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
