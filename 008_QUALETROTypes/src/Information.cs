using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types;

/// <summary> Information abut QUALETRO device </summary>
[Serializable]
[DataContract]
public class Information : IEquatable<Information>, IDeepCloneable
{
    /// <summary>
    /// Defaults to true, so an instance built without this value reports recording as supported.
    /// </summary>
    [DataMember(IsRequired = false)] public bool IsRecordingSupported { get; set; } = true;

    /// <summary>
    /// The collections start empty rather than null. Equals treats null and empty as different, but
    /// GetHashCode treats them the same: it skips a null collection, and an empty one adds nothing.
    /// TimeSyncInfo is created here because GetHashCode and DeepClone use it without a null check.
    /// </summary>
    public Information()
    {
        InputsInformation = new InputInformation[0];
        OutputsInformation = new OutputInformation[0];
        StreamsInformation = new Dictionary<Guid, StreamInformation>();
        EncodersInformation = new Dictionary<Guid, EncoderInformation>();
        RecordersInformation = new Dictionary<Guid, RecorderInformation>();
        StoragesInformation = new StorageInformation[0];
        GPIOState = new Dictionary<uint, bool>();
        TimeSyncInfo = new TimeSyncInformation();
        LogoInformation = new LogoInformation[0];
    }

    /// <summary>
    /// Serial number of the device.
    /// </summary>
    /// <remarks>
    /// Serial number in format of 6-8 digits, i.e. "13000043", "020002". Numbers are not necessarily decimal or
    /// hexadecimal, they're just these particular digits. Numbers without leading zeros are commonly known as "just"
    /// serial numbers, number with one leading zero is commonly known as platform serial number.
    /// </remarks>
    [DataMember] public string SerialNumber { get; set; }

    /// <summary>
    /// Product name, describes family product and number of input and output ports it is eqquiped with.
    /// </summary>
    /// <remarks>
    /// i.e. "QUALETRO-2022", "QUALETRO-1612", "QUALETRO-4321", so if second to last number is zero, then there is no (physical)
    /// inputs, if second number is zero then there are no (physical) outputs
    /// </remarks>
    [DataMember] public string ProductName { get; set; }

    /// <summary>
    /// Device type derived from internal product type number within QUALETRO
    /// </summary>
    [DataMember] public DeviceType DeviceType { get; set; }

    /// <summary>
    /// Enumeration of ports numbering scheme
    /// </summary>
    [DataMember] public PinIndex PinIndex { get; set; }

    /// <summary>
    /// Device index (in systems with multiple physical devices managed by single host system)
    /// </summary>
    [DataMember] public int DeviceIndex { get; set; }

    /// <summary>
    /// PCIe device vendor ID (i.e: 1E12, 4444, etc)
    /// </summary>
    [DataMember] public int VendorID { get; set; }

    /// <summary>
    /// PCIe device ID (i.e 1900, 2680, etc)
    /// </summary>
    [DataMember] public int DeviceID { get; set; }

    /// <summary>
    /// PCIe device subsystem (manufacturer) ID (i.e.: 8800, 9900...)
    /// </summary>
    [DataMember] public int SubsystemID { get; set; }

    /// <summary>
    /// Hardware revision number
    /// </summary>
    [DataMember] public int AVProcRevision { get; set; }

    /// <summary>
    /// Print running board serial number
    /// </summary>
    [DataMember] public string PCBNumber { get; set; }

    /// <summary>
    /// Print running board revision number
    /// </summary>
    [DataMember] public string PCBRevision { get; set; }

    /// <summary>
    /// On board processor configuration ("Convergence" uses two 3.7GHz CPUS, "GRID" uses single 3.0GHz CPU)
    /// </summary>
    [DataMember] public CPUConfiguration CPUConfiguration { get; set; }

    /// <summary>
    /// Memory size of locally attached memory to the on-board processors
    /// </summary>
    [DataMember] public int LocalMemorySize { get; set; }

    /// <summary>
    /// Memory size of locally attached to the PCIe bus system memory.
    /// </summary>
    [DataMember] public int SystemMemorySize { get; set; }

    /// <summary>
    /// Maximum (unsigned) aperture size
    /// </summary>
    [DataMember] public int MaximumApertureSize { get; set; }

    /// <summary>
    /// Number of processing elements in the system
    /// </summary>
    [DataMember] public int AVProcCount { get; set; }

    /// <summary>
    /// Number of (physical) inputs connectors
    /// </summary>
    [DataMember] public int InputCount { get; set; }

    /// <summary>
    /// Number of (physical) ouput connectors
    /// </summary>
    [DataMember] public int OutputCount { get; set; }

    /// <summary>
    /// Firmware revision (display the latest Firmware - it contains 'SDK', 'PINS' and 'PIMAN' version)
    /// </summary>
    [DataMember]
    [ApiMember(Description = "Firmware revision of the device")]
    public string FirmwareRevision { get; set; }

    /// <summary>
    /// Image version (can be displayed in 'version' command) - (it contains 'CORE' and 'USR' version)
    /// </summary>
    [DataMember]
    public string ImageVersion { get; set; }

    /// <summary>
    /// Release date of PINS in UTC time
    /// </summary>
    [DataMember]
    public string PINSReleaseDate { get; set; }

    /// <summary>
    /// Information about 1st ethernet interface
    /// </summary>
    [DataMember]
    public EthernetInterfaceInformation EthernetInterface1 { get; set; }

    /// <summary>
    /// Information about 2nd ethernet interface
    /// </summary>
    [DataMember]
    public EthernetInterfaceInformation EthernetInterface2 { get; set; }

    /// <summary>
    /// Information about every input on the device. Inputs are per physical device.
    /// </summary>
    [DataMember(IsRequired = false)]
    public InputInformation[] InputsInformation { get; set; }

    /// <summary>
    /// Information about every output on the device. Outputs are per physical device.
    /// </summary>
    [DataMember(IsRequired = false)]
    public OutputInformation[] OutputsInformation { get; set; }

    /// <summary>
    /// Information about all encoders present on the device
    /// </summary>
    [DataMember(IsRequired = false)]
    public Dictionary<Guid, EncoderInformation> EncodersInformation { get; set; }

    /// <summary>
    /// Information about all streams present on the device
    /// </summary>
    [DataMember(IsRequired = false)]
    public Dictionary<Guid, StreamInformation> StreamsInformation { get; set; }

    /// <summary>
    /// Information about all recorders present on the device
    /// </summary>
    [DataMember(IsRequired = false)]
    public Dictionary<Guid, RecorderInformation> RecordersInformation { get; set; }

    /// <summary>
    /// List of components to which SPI (Single Program at Init) applies to
    /// </summary>
    [DataMember(IsRequired = false)] public UnitComponents Components { get; set; }

    /// <summary>
    /// Information about storages (applies only to QUALETRO-2022KW)
    /// </summary>
    [DataMember(IsRequired = false)]
    public StorageInformation[] StoragesInformation { get; set; }

    /// <summary>
    /// Gets or sets the state of the GPIO pins with their indexes
    /// </summary>
    /// <value>
    /// Boolean for each GPIO where the Key represents the GPIO number and value is its state.
    /// </value>
    [DataMember(IsRequired = false)]
    public Dictionary<uint, bool> GPIOState { get; set; }

    /// <summary>
    /// Gets or sets the genlock state
    /// </summary>
    /// <value>
    /// Genlock state where true implies genlock signal is valid.
    /// </value>
    [DataMember(IsRequired = false)]
    public bool GenlockIsLocked { get; set; }

    [DataMember(IsRequired = false)] public bool GenlockIsExternal { get; set; }

    /// <summary>
    /// Gets or sets the state of time synchronization on the device.
    /// </summary>
    /// <value>
    /// Stores information about SY device can be synchronized to.
    /// </value>
    [DataMember(IsRequired = false)] public TimeSyncInformation TimeSyncInfo { get; set; }

    /// <summary>
    /// The property has the same name as its element type. Inside this class, LogoInformation in a
    /// type position such as new LogoInformation[n] still means the type.
    /// </summary>
    [DataMember(IsRequired = false)] public LogoInformation[] LogoInformation { get; set; }


    /// <summary>
    /// Handles null on either side before calling Equals: two nulls are equal, and exactly one null
    /// is not equal.
    /// </summary>
    public static bool operator ==(Information left, Information right)
    {
        if (ReferenceEquals(left, right))
        {
            return true;
        }

        if ((left is null) || (right is null))
        {
            return false;
        }

        return left.Equals(right);
    }

    public static bool operator !=(Information left, Information right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Any object that is not an Information becomes null here and compares unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
        return Equals(obj as Information);
    }

    /// <summary>
    /// Compares scalar fields first, then each collection in turn. Comparison stops at the first
    /// difference, because every later block runs only while equal is still true.
    /// </summary>
    public bool Equals(Information other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Only the exact runtime type counts, so a derived instance never equals a base instance
        // with the same fields.
        if (GetType() != other.GetType())
        {
            return false;
        }

        // EthernetInterface1, EthernetInterface2 and TimeSyncInfo are compared with their own ==
        // operator. This is value equality only if those types overload it.
        bool equal = (SerialNumber == other.SerialNumber) &&
                     (ProductName == other.ProductName) &&
                     (DeviceType == other.DeviceType) &&
                     (DeviceIndex == other.DeviceIndex) &&
                     (PinIndex == other.PinIndex) &&
                     (VendorID == other.VendorID) &&
                     (DeviceID == other.DeviceID) &&
                     (SubsystemID == other.SubsystemID) &&
                     (AVProcRevision == other.AVProcRevision) &&
                     (PCBNumber == other.PCBNumber) &&
                     (PCBRevision == other.PCBRevision) &&
                     (CPUConfiguration == other.CPUConfiguration) &&
                     (LocalMemorySize == other.LocalMemorySize) &&
                     (SystemMemorySize == other.SystemMemorySize) &&
                     (MaximumApertureSize == other.MaximumApertureSize) &&
                     (AVProcCount == other.AVProcCount) &&
                     (InputCount == other.InputCount) &&
                     (OutputCount == other.OutputCount) &&
                     (FirmwareRevision == other.FirmwareRevision) &&
                     (ImageVersion == other.ImageVersion) &&
                     (PINSReleaseDate == other.PINSReleaseDate) &&
                     (EthernetInterface1 == other.EthernetInterface1) &&
                     (EthernetInterface2 == other.EthernetInterface2) &&
                     (Components == other.Components) &&
                     (IsRecordingSupported == other.IsRecordingSupported) &&
                     (GenlockIsLocked == other.GenlockIsLocked) &&
                     (GenlockIsExternal == other.GenlockIsExternal) &&
                     (TimeSyncInfo == other.TimeSyncInfo);

        if (equal)
        {
            // For each collection, the pair is unequal if exactly one side is null. If both are
            // null, they are equal and the contents are not checked.
            if ((InputsInformation == null) != (other.InputsInformation == null))
            {
                equal = false;
            }
            else if (InputsInformation != null)
            {
                // Only the first InputCount entries are compared. Entries at or beyond InputCount
                // do not affect equality.
                for (int i = 0; (i < InputCount) && equal; i++)
                {
                    equal = (InputsInformation.ElementAtOrDefault(i) == other.InputsInformation.ElementAtOrDefault(i));
                }
            }
        }

        if (equal)
        {
            if ((OutputsInformation == null) != (other.OutputsInformation == null))
            {
                equal = false;
            }
            else if (OutputsInformation != null)
            {
                // Only the first OutputCount entries are compared.
                for (int i = 0; (i < OutputCount) && equal; i++)
                {
                    equal = (OutputsInformation.ElementAtOrDefault(i) == other.OutputsInformation.ElementAtOrDefault(i));
                }
            }
        }

        if (equal)
        {
            if ((EncodersInformation == null) != (other.EncodersInformation == null))
            {
                equal = false;
            }
            else if (EncodersInformation != null)
            {
                // SequenceEqual compares key/value pairs in enumeration order. Two dictionaries
                // with the same entries are equal only if they enumerate those entries in the same
                // order.
                equal = EncodersInformation.SequenceEqual(other.EncodersInformation);
            }
        }

        if (equal)
        {
            if ((StreamsInformation == null) != (other.StreamsInformation == null))
            {
                equal = false;
            }
            else if (StreamsInformation != null)
            {
                equal = StreamsInformation.SequenceEqual(other.StreamsInformation);
            }
        }

        if (equal)
        {
            if ((RecordersInformation == null) != (other.RecordersInformation == null))
            {
                equal = false;
            }
            else if (RecordersInformation != null)
            {
                equal = RecordersInformation.SequenceEqual(other.RecordersInformation);
            }
        }

        if (equal)
        {
            if ((StoragesInformation == null) != (other.StoragesInformation == null))
            {
                equal = false;
            }
            else if (StoragesInformation != null)
            {
                // Storages are compared element by element, in array order, using the element
                // type's default equality.
                equal = StoragesInformation.SequenceEqual(other.StoragesInformation);
            }
        }

        if (equal)
        {
            if ((GPIOState == null) != (other.GPIOState == null))
            {
                equal = false;
            }
            else if (GPIOState != null)
            {
                equal = GPIOState.SequenceEqual(other.GPIOState);
            }
        }

        if (equal)
        {
            if ((LogoInformation == null) != (other.LogoInformation == null))
            {
                equal = false;
            }
            else if (LogoInformation != null)
            {
                equal = LogoInformation.SequenceEqual(other.LogoInformation);
            }
        }

        return equal;
    }

    /// <summary>
    /// Each step rotates the running hash left by 2 bits and adds the next field's hash. For
    /// example, 0x40000001 shifted left by 2 keeps 0x00000004, shifted right by 30 gives 1, and
    /// or-ing them gives 5, before the next field is added. Fields that are null add 0.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = SerialNumber?.GetHashCode() ?? 0;

        // The additions can overflow. unchecked makes them wrap instead of throwing, even under a
        // checked build.
        unchecked
        {
            hash = ((hash << 2) | (hash >> 30)) + (ProductName?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + DeviceType.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + DeviceIndex.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + VendorID.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + DeviceID.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + SubsystemID.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + PinIndex.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + AVProcRevision.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + (PCBNumber?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + (PCBRevision?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + CPUConfiguration.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + LocalMemorySize.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + SystemMemorySize.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + MaximumApertureSize.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + AVProcCount.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + InputCount.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + OutputCount.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + (FirmwareRevision?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + (ImageVersion?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + (PINSReleaseDate?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + (EthernetInterface1?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + (EthernetInterface2?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + IsRecordingSupported.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Components.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + GenlockIsLocked.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + GenlockIsExternal.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + TimeSyncInfo.GetHashCode();

            if (InputsInformation != null)
            {
                foreach (var input in InputsInformation)
                {
                    hash = ((hash << 2) | (hash >> 30)) + (input?.GetHashCode() ?? 0);
                }
            }

            if (OutputsInformation != null)
            {
                foreach (var output in OutputsInformation)
                {
                    hash = ((hash << 2) | (hash >> 30)) + (output?.GetHashCode() ?? 0);
                }
            }

            // Only dictionary values feed the hash, not the keys, in the order the dictionary
            // enumerates them.
            if (EncodersInformation != null)
            {
                foreach (var encInfo in EncodersInformation)
                {
                    hash = ((hash << 2) | (hash >> 30)) + (encInfo.Value?.GetHashCode() ?? 0);
                }
            }

            if (StreamsInformation != null)
            {
                foreach (var transInfo in StreamsInformation)
                {
                    hash = ((hash << 2) | (hash >> 30)) + (transInfo.Value?.GetHashCode() ?? 0);
                }
            }

            if (RecordersInformation != null)
            {
                foreach (var recInfo in RecordersInformation)
                {
                    hash = ((hash << 2) | (hash >> 30)) + (recInfo.Value?.GetHashCode() ?? 0);
                }
            }

            if (StoragesInformation != null)
            {
                foreach (var storageInfo in StoragesInformation)
                {
                    hash = ((hash << 2) | (hash >> 30)) + (storageInfo?.GetHashCode() ?? 0);
                }
            }

            if (GPIOState != null)
            {
                foreach (var GPIOs in GPIOState)
                {
                    // Only the GPIO states are hashed, not the pin numbers. A bool hashes to 1 for
                    // true and 0 for false.
                    hash = ((hash << 2) | (hash >> 30)) + GPIOs.Value.GetHashCode();
                }
            }
        }

        return hash;
    }

    /// <summary>
    /// Fills in the supplied instance and returns it, so a derived type can pass in its own
    /// instance and reuse this copy logic. Strings and enums are assigned directly. Nested objects
    /// and collections get new instances.
    /// </summary>
    public Information DeepClone(Information obj)
    {
        obj.SerialNumber = SerialNumber;
        obj.ProductName = ProductName;
        obj.DeviceType = DeviceType;
        obj.DeviceIndex = DeviceIndex;
        obj.VendorID = VendorID;
        obj.DeviceID = DeviceID;
        obj.SubsystemID = SubsystemID;
        obj.PinIndex = PinIndex;
        obj.AVProcRevision = AVProcRevision;
        obj.PCBNumber = PCBNumber;
        obj.PCBRevision = PCBRevision;
        obj.CPUConfiguration = CPUConfiguration;
        obj.LocalMemorySize = LocalMemorySize;
        obj.SystemMemorySize = SystemMemorySize;
        obj.MaximumApertureSize = MaximumApertureSize;
        obj.AVProcCount = AVProcCount;
        obj.InputCount = InputCount;
        obj.OutputCount = OutputCount;
        obj.FirmwareRevision = FirmwareRevision;
        obj.ImageVersion = ImageVersion;
        obj.PINSReleaseDate = PINSReleaseDate;
        obj.Components = Components;
        obj.IsRecordingSupported = IsRecordingSupported;
        obj.GenlockIsLocked = GenlockIsLocked;
        obj.GenlockIsExternal = GenlockIsExternal;
        // TimeSyncInfo must be non-null here, unlike the two Ethernet interfaces, which are
        // null-checked.
        obj.TimeSyncInfo = TimeSyncInfo.DeepClone() as TimeSyncInformation;
        obj.EthernetInterface1 = EthernetInterface1?.DeepClone() as EthernetInterfaceInformation;
        obj.EthernetInterface2 = EthernetInterface2?.DeepClone() as EthernetInterfaceInformation;

        if (InputsInformation != null)
        {
            obj.InputsInformation = new InputInformation[InputsInformation.Length];
            for (int i = 0; i < InputsInformation.Length; i++)
            {
                // The virtual DeepClone returns a copy of the element's runtime type, so derived
                // input types keep their type in the copy.
                obj.InputsInformation[i] = InputsInformation[i].DeepClone() as InputInformation;
            }
        }
        else
        {
            obj.InputsInformation = null;
        }

        if (OutputsInformation != null)
        {
            obj.OutputsInformation = new OutputInformation[OutputsInformation.Length];
            for (int i = 0; i < OutputsInformation.Length; i++)
            {
                obj.OutputsInformation[i] = OutputsInformation[i].DeepClone() as OutputInformation;
            }
        }
        else
        {
            obj.OutputsInformation = null;
        }

        if (EncodersInformation != null)
        {
            obj.EncodersInformation = new Dictionary<Guid, EncoderInformation>();
            foreach (var encoder in EncodersInformation.Values)
            {
                // The copy is keyed by each value's EncoderModuleID, not by the source key. Values
                // that share an ID leave only the last one in the copy.
                obj.EncodersInformation[encoder.EncoderModuleID] = encoder.DeepClone() as EncoderInformation;
            }
        }
        else
        {
            obj.EncodersInformation = null;
        }

        if (StreamsInformation != null)
        {
            obj.StreamsInformation = new Dictionary<Guid, StreamInformation>();
            foreach (var streamer in StreamsInformation.Values)
            {
                // The copy is keyed by StreamerModuleID, not by the source key.
                obj.StreamsInformation[streamer.StreamerModuleID] = streamer.DeepClone() as StreamInformation;
            }
        }
        else
        {
            obj.StreamsInformation = null;
        }

        if (RecordersInformation != null)
        {
            obj.RecordersInformation = new Dictionary<Guid, RecorderInformation>();
            foreach (var recorder in RecordersInformation.Values)
            {
                // The copy is keyed by RecorderModuleID, not by the source key.
                obj.RecordersInformation[recorder.RecorderModuleID] = recorder.DeepClone() as RecorderInformation;
            }
        }
        else
        {
            obj.RecordersInformation = null;
        }

        if (StoragesInformation != null)
        {
            obj.StoragesInformation = new StorageInformation[StoragesInformation.Length];
            for (int i = 0; i < StoragesInformation.Length; i++)
            {
                obj.StoragesInformation[i] = StoragesInformation[i].DeepClone() as StorageInformation;
            }
        }
        else
        {
            obj.StoragesInformation = null;
        }

        if (LogoInformation != null)
        {
            obj.LogoInformation = new LogoInformation[LogoInformation.Length];
            for (int i = 0; i < LogoInformation.Length; i++)
            {
                obj.LogoInformation[i] = LogoInformation[i].DeepClone() as LogoInformation;
            }
        }
        else
        {
            obj.LogoInformation = null;
        }

        if (GPIOState != null)
        {
            obj.GPIOState = new Dictionary<uint, bool>();
            foreach (var gpio in GPIOState)
            {
                // The keys and bool values are value types, so copying the pairs is enough to get
                // an independent copy.
                obj.GPIOState[gpio.Key] = gpio.Value;
            }
        }
        else
        {
            obj.GPIOState = null;
        }

        return obj;
    }

    /// <summary>
    /// Virtual so that derived types can return a copy of their own type.
    /// </summary>
    public virtual object DeepClone()
    {
        return DeepClone(new Information());
    }
}
