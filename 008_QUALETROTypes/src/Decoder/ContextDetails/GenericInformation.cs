/*
 * Carries general device details (a CPU configuration, a maximum aperture size, two Ethernet
 * interfaces and a master hardware address) as a data contract with optional members. Equality and
 * hashing cover the CPU configuration, aperture size and both interfaces but not
 * MasterHardwareAddress, so two instances that differ only in that address compare equal and hash
 * alike. DeepClone clones the interface objects and assigns the other members directly.
 */
using System.Runtime.Serialization;
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails;

[Serializable]
[DataContract]
public class GenericInformation : IDeepCloneable, IEquatable<GenericInformation>
{
    [DataMember(IsRequired = false)]
    public CPUConfiguration? CPUConfiguration { get; set; }

    /// <summary>
    /// Non-nullable, so an instance whose serialized form lacks this member keeps the int default
    /// of 0.
    /// </summary>
    [DataMember(IsRequired = false)]
    public int MaximumApertureSize { get; set; }

    [DataMember(IsRequired = false)]
    public EthernetInterfaceInformation? EthernetInterface1 { get; set; }

    [DataMember(IsRequired = false)]
    public EthernetInterfaceInformation? EthernetInterface2 { get; set; }

    [DataMember(IsRequired = false)]
    public string? MasterHardwareAddress { get; set; }

    public static bool operator ==(GenericInformation? left, GenericInformation? right) =>
        left?.Equals(right) ?? right is null;
    public static bool operator !=(GenericInformation? left, GenericInformation? right) => !(left == right);

    public bool Equals(GenericInformation? other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        return
            CPUConfiguration == other.CPUConfiguration &&
            MaximumApertureSize == other.MaximumApertureSize &&
            EthernetInterface1 == other.EthernetInterface1 &&
            EthernetInterface2 == other.EthernetInterface2;
    }

    public override bool Equals(object? obj) => Equals(obj as GenericInformation);

    public override int GetHashCode() => new HashCodeBuilder()
        .Add(CPUConfiguration)
        .Add(MaximumApertureSize)
        .Add(EthernetInterface1)
        .Add(EthernetInterface2);

    /// <summary>
    /// Each Ethernet interface is cloned only when present, through the null-conditional call, so a
    /// null interface stays null in the copy.
    /// </summary>
    public object? DeepClone()
    {
        if (this is null) return null;

        // MasterHardwareAddress is copied by reference, as strings are immutable.
        return new GenericInformation
        {
            CPUConfiguration = CPUConfiguration,
            MaximumApertureSize = MaximumApertureSize,
            MasterHardwareAddress = MasterHardwareAddress,
            EthernetInterface1 =
                EthernetInterface1?.DeepCloneInferred<EthernetInterfaceInformation>(),
            EthernetInterface2 =
                EthernetInterface2?.DeepCloneInferred<EthernetInterfaceInformation>(),
        };
    }
}
