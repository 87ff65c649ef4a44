/*
 * Holds one snapshot of host measurements as a DataContract type: a UTC time and offset, three
 * usage figures, free/total byte pairs for several memory pools and a disk, a maximum temperature
 * and an array of thermometer readings. Equals, GetHashCode, DeepClone and ToString each walk the
 * same property set, so a new property must be added to all four or comparisons and copies will
 * ignore it. The thermometer array is the only member compared element by element and cloned
 * element by element; every other property is compared with == and copied by assignment.
 */
using ProtoBuf;
using System;
using System.Linq;
using System.Text;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails
{
	[global::System.Serializable, global::System.Runtime.Serialization.DataContract]
	public class Statistics : IDeepCloneable, IEquatable<Statistics>
	{
		#region Properties

		/// <summary>
		/// Every member is optional on deserialization, so a payload that omits one leaves that
		/// property at its initializer or default value.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public SystemTime UtcTime { get; set; }

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public TimeSpan UtcOffset { get; set; }

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public double CPUUsage { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public double DecodingProcessUsage { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public double DrawingProcessUsage { get; set; } = 0;

		/// <summary>
		/// Free and total values form pairs that ToString prints as "free / total", for example
		/// "Memory CPU: 512 / 2048".
		/// </summary>
		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public UInt64 FreeBytesForCPU { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public UInt64 TotalBytesForCPU { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public UInt64 FreeBytesInLocalPhysicalLow { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public UInt64 TotalBytesInLocalPhysicalLow { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public UInt64 FreeBytesInLocalPhysicalHigh { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public UInt64 TotalBytesInLocalPhysicalHigh { get; set; } = 0;


		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public UInt64 FreeBytesOnDisk { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public UInt64 TotalBytesOnDisk { get; set; } = 0;

		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public double MaximumTemperature { get; set; } = 0;

		/// <summary>
		/// May be null; Equals treats null and an empty array as different, while ToString prints
		/// both as an empty list.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember(IsRequired = false)]
		public Thermometer[] Thermometers { get; set; }
		
		#endregion

		#region Equals, GetHashCode, DeepClone

		/// <summary>
		/// Null-safe: two nulls compare equal, exactly one null compares unequal, and otherwise
		/// Equals decides.
		/// </summary>
		public static bool operator ==(Statistics left, Statistics right)
		{
			// ?? binds looser than ==, so when left is null this yields (object)right == null; the
			// cast makes that a reference test instead of a recursive call to this operator.
			return left?.Equals(right) ?? ( object ) right == null;
		}

		public static bool operator !=(Statistics left, Statistics right)
		{
			return !(left == right);
		}

		public bool Equals(Statistics other)
		{
			// This goes through operator ==, which calls other.Equals(null); that inner call stops
			// here because operator == with two nulls returns true without calling Equals again,
			// so the calls do not loop.
			if (other == null)
			{
				return false;
			}

			// The reference check keeps an instance equal to itself even when a double property
			// holds NaN, because NaN == NaN is false in the field-by-field test below.
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			bool equal = UtcTime == other.UtcTime && UtcOffset == other.UtcOffset
			             && CPUUsage == other.CPUUsage && DecodingProcessUsage == other.DecodingProcessUsage && DrawingProcessUsage == other.DrawingProcessUsage
			             && FreeBytesForCPU == other.FreeBytesForCPU && TotalBytesForCPU == other.TotalBytesForCPU
			             && FreeBytesInLocalPhysicalLow == other.FreeBytesInLocalPhysicalLow && TotalBytesInLocalPhysicalLow == other.TotalBytesInLocalPhysicalLow
			             && FreeBytesInLocalPhysicalHigh == other.FreeBytesInLocalPhysicalHigh && TotalBytesInLocalPhysicalHigh == other.TotalBytesInLocalPhysicalHigh
			             && FreeBytesOnDisk == other.FreeBytesOnDisk && TotalBytesOnDisk == other.TotalBytesOnDisk
			             && MaximumTemperature == other.MaximumTemperature;
			if (equal)
			{
				// The arrays match only if both are null, or both are non-null with equal elements
				// in the same order; a null array and an empty one are unequal.
				if ((Thermometers == null) != (other.Thermometers == null))
				{
					equal = false;
				}
				else if (Thermometers != null)
				{
					equal = Thermometers.SequenceEqual(other.Thermometers);
				}
			}

			return equal;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Statistics);
		}

		public override int GetHashCode()
		{
			return new HashCodeBuilder()
				.Add(UtcTime)
				.Add(UtcOffset)
				.Add(CPUUsage)
				.Add(DecodingProcessUsage)
				.Add(DrawingProcessUsage)
				.Add(FreeBytesForCPU)
				.Add(TotalBytesForCPU)
				.Add(FreeBytesInLocalPhysicalLow)
				.Add(TotalBytesInLocalPhysicalLow)
				.Add(FreeBytesInLocalPhysicalHigh)
				.Add(TotalBytesInLocalPhysicalHigh)
				.Add(FreeBytesOnDisk)
				.Add(TotalBytesOnDisk)
				.Add(MaximumTemperature)
				.Add(Thermometers);
		}

		public object DeepClone()
		{
			if (this == null) return null;

			Thermometer[] thermometersClone = null;
			if (Thermometers != null)
			{
				thermometersClone = new Thermometer[Thermometers.Length];
				for (int i = 0; i < Thermometers.Length; i++)
				{
					// Each element is cloned on its own; a null element stays null, and a clone
					// that is not a Thermometer becomes null through the as cast.
					thermometersClone[i] = Thermometers[i]?.DeepClone() as Thermometer;
				}
			}

			// The other properties are assigned as they are; only the array is rebuilt.
			return new Statistics
			{
				UtcTime = UtcTime,
				UtcOffset = UtcOffset,
				CPUUsage = CPUUsage,
				DecodingProcessUsage = DecodingProcessUsage,
				DrawingProcessUsage = DrawingProcessUsage,
				FreeBytesForCPU = FreeBytesForCPU,
				TotalBytesForCPU = TotalBytesForCPU,
				FreeBytesInLocalPhysicalLow = FreeBytesInLocalPhysicalLow,
				TotalBytesInLocalPhysicalLow = TotalBytesInLocalPhysicalLow,
				FreeBytesInLocalPhysicalHigh = FreeBytesInLocalPhysicalHigh,
				TotalBytesInLocalPhysicalHigh = TotalBytesInLocalPhysicalHigh,
				FreeBytesOnDisk = FreeBytesOnDisk,
				TotalBytesOnDisk = TotalBytesOnDisk,
				MaximumTemperature = MaximumTemperature,
				Thermometers = thermometersClone
			};
		}


		public override string ToString()
		{
			// Segments are joined with a comma and mostly no space, and temperatures are joined
			// with ", ", giving for example "T°: 41.5, 43".
			return
				$"UtcTime: {UtcTime}," +
				$"UtcOffset: {UtcOffset}," +
				$"CPU usage: {CPUUsage}," +
				$"DecodingProcessUsage: {DecodingProcessUsage}," +
				$"DrawingProcessUsage: {DrawingProcessUsage}," +
				$"Memory CPU: {FreeBytesForCPU} / {TotalBytesForCPU}," +
				$"Memory Local Low: {FreeBytesInLocalPhysicalLow} / {TotalBytesInLocalPhysicalLow}," +
				$"Memory Local High: {FreeBytesInLocalPhysicalHigh} / {TotalBytesInLocalPhysicalHigh}," +
				$"Disk space: {FreeBytesOnDisk} / {TotalBytesOnDisk}, " +
				$"Max T°: {MaximumTemperature}, " +
				$"T°: {string.Join(", ", (Thermometers ?? Array.Empty<Thermometer>()).Select(p => p.Temperature))}";
		}

		#endregion

	}
}
