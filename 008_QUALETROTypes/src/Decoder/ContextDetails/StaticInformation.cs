/*
 * Records a unit's fixed identity and capacity: serial and product names, type and index, vendor,
 * device and subsystem IDs, board number and revision, memory sizes, processor and port counts,
 * components and recording support. Every member is marked required, so data-contract
 * deserialization rejects input that lacks any of them. Equality and hashing cover all sixteen
 * members in one shared order, and DeepClone copies them one by one.
 */
using QUALETRO.Types.Utilities;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder.ContextDetails;
[DataContract]
[Serializable]
public class StaticInformation : IEquatable<StaticInformation>, IDeepCloneable
{
    /// <summary>
    /// DataContractSerializer throws during deserialization when a required member is absent,
    /// though a default value present on the wire still passes; objects built in code start with
    /// these strings as null.
    /// </summary>
    [DataMember(IsRequired = true)]
    public string SerialNumber { get; set; }
    [DataMember(IsRequired = true)]
    public string ProductName { get; set; }
    [DataMember(IsRequired = true)]
    public DeviceType DeviceType { get; set; }
    [DataMember(IsRequired = true)]
    public int DeviceIndex { get; set; }
    [DataMember(IsRequired = true)]
    public int VendorID { get; set; }
    [DataMember(IsRequired = true)]
    public int DeviceID { get; set; }
    [DataMember(IsRequired = true)]
    public int SubsystemID { get; set; }
    [DataMember(IsRequired = true)]
    public string PCBNumber { get; set; }
    [DataMember(IsRequired = true)]
    public string PCBRevision { get; set; }
    [DataMember(IsRequired = true)]
    public int LocalMemorySize { get; set; }
    [DataMember(IsRequired = true)]
    public int SystemMemorySize { get; set; }
    [DataMember(IsRequired = true)]
    public Int32 AVProcCount { get; set; }
    [DataMember(IsRequired = true)]
    public Int32 InputCount { get; set; }
    [DataMember(IsRequired = true)]
    public Int32 OutputCount { get; set; }
    [DataMember(IsRequired = true)]
    public UnitComponents Components { get; set; }
    /// <summary>
    /// The false default applies only to objects built in code, since data-contract deserialization
    /// does not run initializers.
    /// </summary>
    [DataMember(IsRequired = true)]
    public bool IsRecordingSupported { get; set; } = false;

    public static bool operator !=(StaticInformation left, StaticInformation right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Two nulls are equal, a null left side equals only null, and otherwise Equals on the left
    /// instance decides.
    /// </summary>
    public static bool operator ==(StaticInformation left, StaticInformation right)
    {
        if (left is not null)
            return left.Equals(right);
        return right is null;
    }

    public bool Equals(StaticInformation other)
    {
        // For a non-null argument operator == ends in other.Equals(null), which returns false, so
        // this acts as a plain null test.
        if (other == null)
        {
            return false;
        }

        // Optimization for a common success case.
        if (Object.ReferenceEquals(this, other))
        {
            return true;
        }

        // Strings compare by content with ==, while DeviceType and Components use their own ==
        // operators; all sixteen members must match.
        return
            this.SerialNumber == other.SerialNumber &&
            this.ProductName == other.ProductName &&
            this.DeviceType == other.DeviceType &&
            this.DeviceIndex == other.DeviceIndex &&
            this.VendorID == other.VendorID &&
            this.DeviceID == other.DeviceID &&
            this.SubsystemID == other.SubsystemID &&
            this.PCBNumber == other.PCBNumber &&
            this.PCBRevision == other.PCBRevision &&
            this.LocalMemorySize == other.LocalMemorySize &&
            this.SystemMemorySize == other.SystemMemorySize &&
            this.AVProcCount == other.AVProcCount &&
            this.InputCount == other.InputCount &&
            this.OutputCount == other.OutputCount &&
            this.Components == other.Components &&
            this.IsRecordingSupported == other.IsRecordingSupported;
    }

    public override bool Equals(object obj) => this.Equals(obj as StaticInformation);

    public override int GetHashCode()
    {
        // Folds the members in the same order Equals compares them, so equal instances hash alike
        // as long as Components hashes consistently with its own equality.
        HashCodeBuilder builder = 0;
        builder.Add(this.SerialNumber);
        builder.Add(this.ProductName);
        builder.Add(this.DeviceType);
        builder.Add(this.DeviceIndex);
        builder.Add(this.VendorID);
        builder.Add(this.DeviceID);
        builder.Add(this.SubsystemID);
        builder.Add(this.PCBNumber);
        builder.Add(this.PCBRevision);
        builder.Add(this.LocalMemorySize);
        builder.Add(this.SystemMemorySize);
        builder.Add(this.AVProcCount);
        builder.Add(this.InputCount);
        builder.Add(this.OutputCount);
        builder.Add(this.Components);
        builder.Add(this.IsRecordingSupported);
        return builder;
    }

    public object DeepClone()
    {
        if (this == null) return null;
        // Every member is assigned as it stands and nothing nested is cloned here; if Components
        // is a reference type, the copy shares it with the source.
        return new StaticInformation()
        {
            SerialNumber = SerialNumber,
            ProductName = ProductName,
            DeviceType = DeviceType,
            DeviceIndex = DeviceIndex,
            VendorID = VendorID,
            DeviceID = DeviceID,
            SubsystemID = SubsystemID,
            PCBNumber = PCBNumber,
            PCBRevision = PCBRevision,
            LocalMemorySize = LocalMemorySize,
            SystemMemorySize = SystemMemorySize,
            AVProcCount = AVProcCount,
            InputCount = InputCount,
            OutputCount = OutputCount,
            Components = Components,
            IsRecordingSupported = IsRecordingSupported,
        };
    }

}
