/*
 * Pairs a list of discovered streams with a list of active streams and gives the pair value
 * equality, hashing and a deep copy. Either array may be null, and Equals and DeepClone keep null
 * distinct from empty rather than normalising it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails
{
	[global::System.Serializable, global::System.Runtime.Serialization.DataContract]
	public class StreamInformation : IDeepCloneable, IEquatable<StreamInformation>
	{

		#region Properties

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public DiscoveredStreamInformation[] DiscoveredStreamInformationList { get; set; }

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public ActiveStreamInformation[] ActiveStreamInformationList { get; set; }

		#endregion

		#region Equals, GetHashCode, DeepClone

		/// <summary>
		/// Two nulls are equal and exactly one null is unequal; otherwise Equals decides, and the
		/// (object) cast keeps the null test from calling this operator again.
		/// </summary>
		public static bool operator ==(StreamInformation left, StreamInformation right)
		{
			return left?.Equals(right) ?? (object)right == null;
		}

		public static bool operator !=(StreamInformation left, StreamInformation right)
		{
			return !(left == right);
		}

		public bool Equals(StreamInformation other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// A list matches when both references are the same, which includes both null, or when
			// both are non-null with equal elements in order; null against an empty array is
			// unequal.
			bool equal = DiscoveredStreamInformationList == other.DiscoveredStreamInformationList || DiscoveredStreamInformationList != null && other.DiscoveredStreamInformationList != null && DiscoveredStreamInformationList.SequenceEqual(other.DiscoveredStreamInformationList);
			bool equal1 = ActiveStreamInformationList == other.ActiveStreamInformationList || ActiveStreamInformationList != null && other.ActiveStreamInformationList != null && ActiveStreamInformationList.SequenceEqual(other.ActiveStreamInformationList);
			// Both lists must match; there is no early exit, so both comparisons always run.
			return equal && equal1;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as StreamInformation);
		}

		public override int GetHashCode()
		{
			return new HashCodeBuilder()
				.Add(DiscoveredStreamInformationList)
				.Add(ActiveStreamInformationList);
		}

		public object DeepClone()
		{
			if (this == null) return null;
			var newValue = new StreamInformation();
			// Builds a new array of the same length and order from per-element copies made by
			// DeepCloneInferred; a null list stays null.
			newValue.DiscoveredStreamInformationList = DiscoveredStreamInformationList != null ? new List<DiscoveredStreamInformation>(DiscoveredStreamInformationList.Select(p => p.DeepCloneInferred())).ToArray() : null;
			newValue.ActiveStreamInformationList = ActiveStreamInformationList != null ? new List<ActiveStreamInformation>(ActiveStreamInformationList.Select(p => p.DeepCloneInferred())).ToArray() : null;
			return newValue;
		}

		#endregion
	}
}
