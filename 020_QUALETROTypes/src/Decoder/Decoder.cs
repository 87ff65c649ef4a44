using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
	/// <summary>
	/// A module that represents the Decoder building block in the DM Pipeline.
	/// </summary>
	[Serializable]
	[DataContract]
	[Api( "The Audio/Video Decoder Pipeline module." )]
	public class Decoder : ModuleBase<DecoderSettings>, IAudioSource, IVideoSource, IInModule, IOutModules, IEquatable<Decoder>
	{
		/// <summary>
		/// CanConnect matches these by exact type, so subclasses of these modules are refused at
		/// Out.
		/// </summary>
		static readonly System.Type[] AcceptableOutputTypes = new System.Type[]
		{ typeof( LocalAudioOut ),
			typeof( VideoPanel ),
		};

		public Decoder() : base()
		{
		}

		/// <summary>
		/// The stream input.
		/// </summary>
		[DataMember]
		[ApiMember( Name = "In", Description = "The module connected at the input of this module. The Decoder.In can be one of the folowing modules: FileReader, NetReceiver, PlayList, StreamScheduler." )]
		public IModule In { get; set; }

		#region overrides
		public static bool operator ==( Decoder left, Decoder right )
		{
            // object.Equals avoids calling this overloaded operator recursively. Two nulls are
            // equal; a null and a non-null are not.
            if ( object.Equals( left, null ) )
                return object.Equals( right, null );
            else
		        return left.Equals( right );
		}

		public static bool operator !=( Decoder left, Decoder right )
		{
		    return !( left == right );
		}

		public override bool Equals( object obj )
		{
			return Equals( obj as Decoder );
		}

		/// <summary>
		/// An IModule of another class casts to null and so compares unequal.
		/// </summary>
		public override bool Equals( IModule other )
		{
			return Equals( other as Decoder );
		}

        public bool Equals( Decoder other )
        {
            if ( Object.ReferenceEquals( this, other ) )
                return true;

            if ( Object.ReferenceEquals( other, null ) )
                return false;

            // In and Outs take no part in equality; only the base comparison decides.
            return base.Equals( other );
        }

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return base.ToString() +
			       String.Format( System.Globalization.CultureInfo.InvariantCulture,
			                      ", Input = {0}, {1} Outputs: {2}",
			                      In?.ModuleID.ToString() ?? "None",
			                      Outs?.Count.ToString() ?? "0",
			                      FormatIDsFromModuleCollection( Outs )
			);
		}

		public override object DeepClone()
		{
			return DeepClone( new Decoder() );
		}

		/// <summary>
		/// Determines if the current module instance can connect at the specified
		/// module endpoint.
		/// </summary>
		/// <param name="endPoint">The endpoint of this instance.
		/// <para>For example, Decoder allows Decoder.In (the input of the Decoder).</para>
		/// </param>
		/// <param name="moduleType">The prospective module type. If Local, this
		/// module can connect at that endpoint.</param>
		/// <returns><c>True</c> if can connect, otherwise, <c>false</c>.</returns>
		/// <seealso cref="IModule.CanConnect(ModuleEndpoint, Type)"/>
		public override bool CanConnect( ModuleEndpoint endPoint, Type moduleType )
		{
			// Any type implementing IStream may feed the input. Outputs must be one of the listed
			// types exactly. Any other endpoint is refused.
			if ( ( endPoint == ModuleEndpoint.In ) && ( typeof( IStream ).GetTypeInfo().IsAssignableFrom( moduleType.GetTypeInfo() ) ) )
				return true;

			if ( ( endPoint == ModuleEndpoint.Out ) && ( AcceptableOutputTypes.Contains( moduleType ) ) )
				return true;

			return false;
		}
		#endregion


		/// <summary>
		/// The stream outputs.
		/// </summary>
		[DataMember]
		[ApiMember( Name = "Outs", Description = "A collection of modules connected at the output of this module. The Decoder.Outs can be one or many of the following modules: LocalAudioOut, VideoPanel.", AllowMultiple = true )]
		public List<IModule> Outs { get; set; } = new List<IModule>();
    }
}
