using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
	/// <summary>
	/// An encoder module that takes input from one module and feeds any number of output modules.
	/// CanConnect fixes which module types may sit on each side.
	/// </summary>
	[Serializable]
	[DataContract]
	public class Encoder : ModuleBase<EncoderSettings>, IInModule, IModule, IDeepCloneable, IEquatable<IModule>, IOutModules, IEquatable<Encoder>
	{
		/// <summary>
		/// Gets or sets input module.
		/// </summary>
		[DataMember]
		public IModule In { get; set; }

		/// <summary>
		/// Gets or sets output bound modules.
		/// </summary>
		[DataMember]
		public List<IModule> Outs { get; set; } = new List<IModule>();

		/// <summary>
		/// Compares two encoders  for equality.
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public static bool operator ==(Encoder left, Encoder right)
		{
			if (ReferenceEquals(left, right))
			{
				return true;
			}
			else if (left is null || right is null)
			{
				return false;
			}

			return left.Equals(right);
		}

		/// <summary>
		/// Compares two encoders  for instquality.
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>
		/// True - if not equal, otherwise False.
		/// </returns>
		public static bool operator !=(Encoder left, Encoder right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Compares this encoder with an object for equality.
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as Encoder);
		}

		/// <summary>
		/// Compares this encoder with another module for equality.
		/// </summary>
		/// <param name="other">Object to compare with.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public override bool Equals(IModule other)
		{
			// This is the entry point for comparing against any module. A non-Encoder never
			// matches, because the runtime types must be identical.
			if (other is null)
			{
				return false;
			}
			else if (ReferenceEquals(this, other))
			{
				return true;
			}
			else if (GetType() != other.GetType())
			{
				return false;
			}

			return Equals(other as Encoder);
		}

		/// <summary>
		/// Compares this encoder with another for equality.
		/// </summary>
		/// <param name="other">Object to compare with.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public bool Equals(Encoder other)
		{
			if (other is null)
			{
				return false;
			}
			else if (ReferenceEquals(this, other))
			{
				return true;
			}
			else if (GetType() != other.GetType())
			{
				return false;
			}

			// In and Outs are not compared here, and GetHashCode also defers to base, so equality
			// and hashing stay consistent.
			return base.Equals(other);
		}

		/// <summary>
		/// Calculates the hash code for this object.
		/// </summary>
		/// <returns>
		/// Calculated hash code for this object.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns a culture dependent string representation of this object.
		/// </summary>
		/// <returns>
		/// A string value representation of this object.
		/// </returns>
		public override string ToString()
		{
			// A null In prints as None, and a null Outs prints a count of 0.
			return base.ToString() + string.Format(CultureInfo.InvariantCulture, ", Input = {0}, {1} Outputs: {2}", In?.ModuleID.ToString() ?? "None", Outs?.Count.ToString() ?? "0", FormatIDsFromModuleCollection(Outs));
		}

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		/// <returns>
		/// A deep copy of this object.
		/// </returns>
		public override object DeepClone()
		{
			// A fresh Encoder is handed to the base helper so that the copy keeps this concrete
			// type.
			return DeepClone(new Encoder());
		}

		/// <summary>
		/// Checks legal endpoint connections for encoder module.
		/// </summary>
		/// <param name="endPoint">Flag indicating the type of endpoint.</param>
		/// <param name="moduleType">Type to check.</param>
		/// <returns>
		/// True - if legal, otherwise False.
		/// </returns>
		public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
		{
			switch (endPoint)
			{
				case ModuleEndpoint.In:
					// This is an exact type comparison, so subclasses of AVProcessor are refused.
					return moduleType == typeof(AVProcessor);

				case ModuleEndpoint.Out:
					// Streamer is accepted only with the listed settings types. A Streamer with
					// any other type argument, or a subclass of Recorder, is refused.
					return (moduleType == typeof(Recorder)) || (moduleType == typeof(Streamer<RTSPSettings>)) || (moduleType == typeof(Streamer<RTMPSettings>)) || (moduleType == typeof(Streamer<RTPSettings>)) || (moduleType == typeof(Streamer<SRTSettings>)) || (moduleType == typeof(Streamer<MPEG2TSSettings>)) || (moduleType == typeof(Streamer<HLSSettings>)) || (moduleType == typeof(Streamer<TalkbackStreamSettings>));
			}

			// Any other endpoint value refuses every type.
			return false;
		}
	}
}
