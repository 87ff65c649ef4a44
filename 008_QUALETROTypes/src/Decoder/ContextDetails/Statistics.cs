/*
 * Carries one snapshot of runtime measurements: a UTC time and offset, CPU and per-process usage,
 * free and total byte counts for three memory pools and the disk, a peak temperature and
 * per-sensor thermometer readings. Every member is optional for data-contract deserialization.
 * Equality compares each scalar exactly and the thermometer arrays element by element, and the
 * hash covers the same fifteen members. DeepClone builds a fresh thermometer array with cloned
 * entries, and ToString renders a one-line summary with free/total pairs.
 */
using QUALETRO.Types.Utilities;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder.ContextDetails;
[DataContract]
[Serializable]
public class Statistics : IDeepCloneable, IEquatable<Statistics>
{
    /// <summary>
    /// Defaults to null; it is compared through SystemTime's == and is assigned as-is in DeepClone,
    /// not cloned.
    /// </summary>
    [DataMember(IsRequired = false)]
    public SystemTime UtcTime { get; set; } = null;
    [DataMember(IsRequired = false)]
    public TimeSpan UtcOffset { get; set; } = TimeSpan.Zero;
    [DataMember(IsRequired = false)]
    public double CPUUsage { get; set; } = 0.0;
    [DataMember(IsRequired = false)]
    public double DecodingProcessUsage { get; set; } = 0.0;
    [DataMember(IsRequired = false)]
    public double DrawingProcessUsage { get; set; } = 0.0;
    [DataMember(IsRequired = false)]
    public UInt64 FreeBytesForCPU { get; set; } = 0;
    [DataMember(IsRequired = false)]
    public UInt64 TotalBytesForCPU { get; set; } = 0;
    [DataMember(IsRequired = false)]
    public UInt64 FreeBytesInLocalPhysicalLow { get; set; } = 0;
    [DataMember(IsRequired = false)]
    public UInt64 TotalBytesInLocalPhysicalLow { get; set; } = 0;
    [DataMember(IsRequired = false)]
    public UInt64 FreeBytesInLocalPhysicalHigh { get; set; } = 0;
    [DataMember(IsRequired = false)]
    public UInt64 TotalBytesInLocalPhysicalHigh { get; set; } = 0;
    [DataMember(IsRequired = false)]
    public UInt64 FreeBytesOnDisk { get; set; } = 0;
    [DataMember(IsRequired = false)]
    public UInt64 TotalBytesOnDisk { get; set; } = 0;
    [DataMember(IsRequired = false)]
    public double MaximumTemperature { get; set; } = 0.0;
    /// <summary>
    /// Has no initializer, so it is null unless set, and Equals treats null and an empty array as
    /// different.
    /// </summary>
    [DataMember(IsRequired = false)]
    public Thermometer[] Thermometers { get; set; }

    public static bool operator !=(Statistics left, Statistics right)
    {
        return !(left == right);
    }

    public static bool operator ==(Statistics left, Statistics right)
    {
        if (left is not null)
            return left.Equals(right);
        return right is null;
    }

    public bool Equals(Statistics other)
    {
        if (other == null)
        {
            return false;
        }

        // Optimization for a common success case.
        if (Object.ReferenceEquals(this, other))
        {
            return true;
        }

        // Usage and temperature doubles are compared with ==, so any difference counts, and a NaN
        // reading makes two separate but otherwise identical snapshots unequal. Thermometers match
        // when both are null or both hold equal elements in the same order, as judged by
        // Thermometer.Equals.
        return
            (this.UtcTime == other.UtcTime) &&
            (this.UtcOffset == other.UtcOffset) &&
            (this.CPUUsage == other.CPUUsage) &&
            (this.DecodingProcessUsage == other.DecodingProcessUsage) &&
            (this.DrawingProcessUsage == other.DrawingProcessUsage) &&
            (this.FreeBytesForCPU == other.FreeBytesForCPU) &&
            (this.TotalBytesForCPU == other.TotalBytesForCPU) &&
            (this.FreeBytesInLocalPhysicalLow == other.FreeBytesInLocalPhysicalLow) &&
            (this.TotalBytesInLocalPhysicalLow == other.TotalBytesInLocalPhysicalLow) &&
            (this.FreeBytesInLocalPhysicalHigh == other.FreeBytesInLocalPhysicalHigh) &&
            (this.TotalBytesInLocalPhysicalHigh == other.TotalBytesInLocalPhysicalHigh) &&
            (this.FreeBytesOnDisk == other.FreeBytesOnDisk) &&
            (this.TotalBytesOnDisk == other.TotalBytesOnDisk) &&
            (this.MaximumTemperature == other.MaximumTemperature) &&
            (
                (this.Thermometers == null && other.Thermometers == null) ||
                (this.Thermometers != null && other.Thermometers != null && this.Thermometers.SequenceEqual(other.Thermometers))
            );
    }

    public override bool Equals(object obj) => this.Equals(obj as Statistics);

    public override int GetHashCode()
    {
        HashCodeBuilder builder = 0;
        builder.Add(this.UtcTime);
        builder.Add(this.UtcOffset);
        builder.Add(this.CPUUsage);
        builder.Add(this.DecodingProcessUsage);
        builder.Add(this.DrawingProcessUsage);
        builder.Add(this.FreeBytesForCPU);
        builder.Add(this.TotalBytesForCPU);
        builder.Add(this.FreeBytesInLocalPhysicalLow);
        builder.Add(this.TotalBytesInLocalPhysicalLow);
        builder.Add(this.FreeBytesInLocalPhysicalHigh);
        builder.Add(this.TotalBytesInLocalPhysicalHigh);
        builder.Add(this.FreeBytesOnDisk);
        builder.Add(this.TotalBytesOnDisk);
        builder.Add(this.MaximumTemperature);
        // The cast passes the array as object[] through array covariance, which holds because
        // Thermometer is a reference type; the array itself is not copied.
        builder.Add((object[])this.Thermometers);
        return builder;
    }

    public object DeepClone()
    {
        if (this == null) return null;
        // A null array stays null; otherwise a new array of equal length is filled with clones, so
        // the copy shares neither the array nor any Thermometer with the source.
        Thermometer[] thermometers = null;
        if (this.Thermometers != null)
        {
            thermometers = new Thermometer[this.Thermometers.Length];
            for (int i = 0; i < this.Thermometers.Length; i++)
            {
                // A null entry stays null at the same index, and the as cast yields null if
                // DeepClone returns something other than a Thermometer.
                thermometers[i] = this.Thermometers[i]?.DeepClone() as Thermometer;
            }
        }

        return new Statistics()
        {
            UtcTime = this.UtcTime,
            UtcOffset = this.UtcOffset,
            CPUUsage = this.CPUUsage,
            DecodingProcessUsage = this.DecodingProcessUsage,
            DrawingProcessUsage = this.DrawingProcessUsage,
            FreeBytesForCPU = this.FreeBytesForCPU,
            TotalBytesForCPU = this.TotalBytesForCPU,
            FreeBytesInLocalPhysicalLow = this.FreeBytesInLocalPhysicalLow,
            TotalBytesInLocalPhysicalLow = this.TotalBytesInLocalPhysicalLow,
            FreeBytesInLocalPhysicalHigh = this.FreeBytesInLocalPhysicalHigh,
            TotalBytesInLocalPhysicalHigh = this.TotalBytesInLocalPhysicalHigh,
            FreeBytesOnDisk = this.FreeBytesOnDisk,
            TotalBytesOnDisk = this.TotalBytesOnDisk,
            MaximumTemperature = this.MaximumTemperature,
            Thermometers = thermometers,
        };
    }

    public override string ToString()
    {
        // Joins labelled fields with commas and no space before most labels, as in "UtcTime:
        // t,UtcOffset: 00:00:00,CPU usage: 12.5,"; memory and disk appear as free / total, such as
        // "Memory CPU: 1024 / 4096". When Thermometers is null the list is empty and the text ends
        // with "T°: ".
        return $"UtcTime: {this.UtcTime}," +
            $"UtcOffset: {this.UtcOffset}," +
            $"CPU usage: {this.CPUUsage}," +
            $"DecodingProcessUsage: {this.DecodingProcessUsage}," +
            $"DrawingProcessUsage: {this.DrawingProcessUsage}," +
            $"Memory CPU: {this.FreeBytesForCPU} / {this.TotalBytesForCPU}," +
            $"Memory Local Low: {this.FreeBytesInLocalPhysicalLow} / {this.TotalBytesInLocalPhysicalLow}," +
            $"Memory Local High: {this.FreeBytesInLocalPhysicalHigh} / {this.TotalBytesInLocalPhysicalHigh}," +
            $"Disk space: {this.FreeBytesOnDisk} / {this.TotalBytesOnDisk}, " +
            $"Max T°: {this.MaximumTemperature}, " +
            $"T°: {string.Join(", ", this.Thermometers?.Select(p => p.Temperature) ?? Enumerable.Empty<double>())}";
    }
}
