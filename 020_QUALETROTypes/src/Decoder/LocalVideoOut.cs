using System;
using System.Diagnostics;
using System.Text;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
	/// <summary>
	/// A module that represents the Local Video Out module in the DM Pipeline.
	/// </summary>
	[Serializable]
	[DataContract]
	[Api( "The LocalVideoOut Pipeline module." )]
	public class LocalVideoOut : ModuleBase<LocalVideoOutSettings>, IInModule, IEquatable<LocalVideoOut>, IGetPortIndex
	{
		public LocalVideoOut() : base()
		{
		}

		/// <summary>
		/// The video input.
		/// </summary>
		[DataMember]
		[ApiMember( Name = "In", Description = "The module connected at the input of this module. The LocalVideoOut.In can only be a VideoLayout module." )]
		public IModule In { get; set; }

		#region IGetPortIndex Implementation
		/// <summary>
		/// Reads Settings.OutputIndex, so Settings must not be null.
		/// </summary>
		public int PortIndex => this.Settings.OutputIndex;
		#endregion

		#region Equality

		// Must implement for ServiceStack
		public static bool operator ==( LocalVideoOut left, LocalVideoOut right )
		{
			// A null left is equal only when right is null too. Otherwise Equals handles the rest,
			// a null right included.
			return left?.Equals( right ) ?? Object.ReferenceEquals( right, null );
		}

		// Must implement for ServiceStack
		public static bool operator !=( LocalVideoOut left, LocalVideoOut right )
		{
			return !( left == right );
		}

		// Must implement for ServiceStack
		public override bool Equals( object obj )
		{
			return Equals( obj as LocalVideoOut );
		}

		// Required/ideal from IEquatable<>
		public override bool Equals( IModule other )
		{
			// A module of another class casts to null and so is unequal.
			return Equals( other as LocalVideoOut );
		}

		// Required/ideal form IEquatable<>
		public bool Equals( LocalVideoOut other )
		{
			if ( Object.ReferenceEquals( this, other ) )
				return true;

			if ( Object.ReferenceEquals( other, null ) )
				return false;

			// In takes no part; only the base comparison counts.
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
			// An unconnected input shows as None.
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
			return DeepClone( new LocalVideoOut() );
		}

		/// <summary>
		/// Determines if the current module instance can connect at the specified
		/// module endpoint.
		/// </summary>
		/// <param name="endPoint">The endpoint of this instance.
		/// <para>For example, LocalVideoOut allows LocalVideoOut.In (the input of the LocalVideoOut).</para>
		/// </param>
		/// <param name="moduleType">The prospective module type. If Local, this
		/// module can connect at that endpoint.</param>
		/// <returns><c>True</c> if can connect, otherwise, <c>false</c>.</returns>
		/// <seealso cref="IModule.CanConnect(ModuleEndpoint, Type)"/>
		public override bool CanConnect( ModuleEndpoint endPoint, Type moduleType )
		{
			// Only the exact VideoLayout type is accepted, and only at In. Subclasses and all
			// other endpoints are refused.
			if ( endPoint == ModuleEndpoint.In && moduleType == typeof( VideoLayout ) )
				return true;

			return false;
		}

		/// <summary>  
		/// Clones the current instance members of type ModuleSettingsBase into a new obj instance of type ModuleSettingsBase.
		/// Deep cloning.
		/// </summary>
		protected LocalVideoOut DeepClone( LocalVideoOut obj )
		{
			// guard clause
			if ( obj == null )
			{
				// A null target logs to debug output and returns null.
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
