/*
 * Holds a device's whole configuration as one data contract: names, network interfaces, the
 * decoder pipeline, preview, genlock, tally, time, serial console and a set of feature switches.
 * Equality and hashing are value based, with ==/!= funnelling into Equals. DeepClone builds a new
 * Settings whose nested objects are cloned rather than shared. A private flag, set through
 * SetExcludePropertiesFromSerialization, drives the ShouldSerialize methods so that a serializer
 * which checks them can leave the Ethernet interface data out.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class Settings : IEquatable<Settings>, IDeepCloneable, IDeviceSettings
    {
        /// <summary>
        /// Not a data member, so DataContract serialization doesn't carry it. It starts false,
        /// which means the Ethernet interfaces are serialized until
        /// SetExcludePropertiesFromSerialization(true) is called.
        /// </summary>
        bool propertiesExcludedFromSerialization = false;

        /// <summary>
        /// Defaults to true, unlike the other boolean switches here, which all start false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AllowRecording { get; set; } = true;

        /// <summary>
        /// Streams are protected with HDCP when the unit supports it.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableHDCP { get; set; }

        /// <summary>
        /// The unit asks the DHCP server to register its friendly name as its hostname.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool RequestFriendlyNameAsHostname { get; set; }

        /// <summary>
        /// Pre-creates the nested settings objects so a fresh instance doesn't have them null.
        /// FriendlyName and both Ethernet interfaces are left null, and PowerRecoveryPolicy keeps
        /// its default value.
        /// </summary>
        public Settings()
        {
            Pipeline = new Pipeline();
            TimeSettings = new TimeSettings();
            ConnectorIdentifiers = new ConnectorIdentifiers();
            Rs232 = new Rs232Settings();
            LocalPreview = new EncoderLocalPreview();
            GenlockSettings = new GenlockSettings();
            TallySettings = new TallySettings();
        }

        /// <summary>
        /// The friendly name of the device
        /// </summary>
        [DataMember]
        public string FriendlyName { get; set; }

        /// <summary>
        /// Represents the video decoder device connectors.
        /// </summary>
        [DataMember]
        public ConnectorIdentifiers ConnectorIdentifiers { get; set; }

        /// <summary>
        /// The ethernet interface 1
        /// </summary>
        [DataMember]
        public EthernetInterface EthernetInterface1 { get; set; }

        /// <summary>
        /// The ethernet interface 2
        /// </summary>
        [DataMember]
        public EthernetInterface EthernetInterface2 { get; set; }

        /// <summary>
        /// The decoder pipeline
        /// </summary>
        [DataMember]
        public Pipeline Pipeline { get; set; }

        /// <summary>
        /// Local preview settings
        /// </summary>
        [DataMember(IsRequired = false)]
        public EncoderLocalPreview LocalPreview { get; set; }

        /// <summary>
        /// The genlock settings
        /// </summary>
        [DataMember(IsRequired = false)]
        public GenlockSettings GenlockSettings { get; set; }

        /// <summary>
        /// The tally settings
        /// </summary>
        [DataMember(IsRequired = false)]
        public TallySettings TallySettings { get; set; }

        /// <summary>
        /// The time settings
        /// </summary>
        [DataMember]
        public TimeSettings TimeSettings { get; set; }

        /// <summary>
        /// Allows forcing the device to reboot
        /// </summary>
        [DataMember]
        public bool AllowForceReboot { get; set; }

        /// <summary>
        /// Disables audio completely based on product and fw/sw
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool DisableAudio { get; set; }

        /// <summary>
        /// Disables the power button on front panel
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool DisablePowerButton { get; set; }

        /// <summary>
        /// The device serial console setting
        /// </summary>
        [DataMember(IsRequired = false)]
        public Rs232Settings Rs232 { get; set; }

        /// <summary>
        /// Allows the device to enable WakeOnLan
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableWakeOnLan { get; set; }

        [DataMember(IsRequired = false)]
        public bool EnablePreviewMode { get; set; }

        [DataMember(IsRequired = false)]
        public PowerRecoveryPolicy PowerRecoveryPolicy{ get; set; }

        /// <summary>
        /// Two nulls or the same reference count as equal, and one null counts as unequal;
        /// otherwise Equals decides.
        /// </summary>
        public static bool operator ==(Settings left, Settings right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(Settings left, Settings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Settings);
        }

        /// <summary>
        /// The exact runtime type must match before the fields are compared. Strings, flags and the
        /// policy are compared by value, and nested objects through their own == operators. The
        /// &amp;&amp; chain stops at the first difference.
        /// </summary>
        public bool Equals(Settings other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            return
                FriendlyName == other.FriendlyName && 
                ConnectorIdentifiers == other.ConnectorIdentifiers &&
                EthernetInterface2 == other.EthernetInterface2 &&
                EthernetInterface1 == other.EthernetInterface1 &&
                Pipeline == other.Pipeline &&
                LocalPreview == other.LocalPreview &&
                GenlockSettings == other.GenlockSettings &&
                TallySettings == other.TallySettings &&
                TimeSettings == other.TimeSettings &&
                AllowRecording == other.AllowRecording &&
                EnableHDCP == other.EnableHDCP &&
                RequestFriendlyNameAsHostname == other.RequestFriendlyNameAsHostname &&
                AllowForceReboot == other.AllowForceReboot &&
                DisableAudio == other.DisableAudio &&
                DisablePowerButton == other.DisablePowerButton &&
                Rs232 == other.Rs232 &&
                EnableWakeOnLan == other.EnableWakeOnLan &&
                EnablePreviewMode == other.EnablePreviewMode &&
                PowerRecoveryPolicy == other.PowerRecoveryPolicy;
        }

        /// <summary>
        /// Starts from FriendlyName's hash, or 0 when it is null. Each further value is folded in
        /// by shifting left two bits, ORing the bits shifted right by 30, and adding; a null nested
        /// object contributes 0. For example, a running hash of 2 and a next hash of 3 give (8 | 0)
        /// + 3 = 11.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = unchecked(FriendlyName?.GetHashCode() ?? 0);

            hash = unchecked(((hash << 2) | (hash >> 30)) + (ConnectorIdentifiers?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + (EthernetInterface1?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + (EthernetInterface2?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + (Pipeline?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + (TimeSettings?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + AllowRecording.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + EnableHDCP.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + RequestFriendlyNameAsHostname.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + AllowForceReboot.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + DisableAudio.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + DisablePowerButton.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + (Rs232?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + (LocalPreview?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + (GenlockSettings?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + (TallySettings?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + EnableWakeOnLan.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + PowerRecoveryPolicy.GetHashCode());

            return hash;
        }

        /// <summary>
        /// Writes into the given target and returns it. obj must not be null, because it is used
        /// without a check. Nested objects are replaced by clones of this instance's ones, with
        /// null staying null, so anything the target's constructor created is discarded. Flags, the
        /// policy and FriendlyName are assigned directly.
        /// </summary>
        public Settings DeepClone(Settings obj)
        {
            obj.FriendlyName = FriendlyName;
            obj.ConnectorIdentifiers = ConnectorIdentifiers?.DeepClone() as ConnectorIdentifiers;
            obj.EthernetInterface1 = EthernetInterface1?.DeepClone() as EthernetInterface;
            obj.EthernetInterface2 = EthernetInterface2?.DeepClone() as EthernetInterface;
            obj.Pipeline = Pipeline?.DeepClone() as Pipeline;
            obj.LocalPreview = LocalPreview?.DeepClone() as EncoderLocalPreview;
            obj.GenlockSettings = GenlockSettings?.DeepClone() as GenlockSettings;
            obj.TallySettings = TallySettings?.DeepClone() as TallySettings;
            obj.TimeSettings = TimeSettings?.DeepClone() as TimeSettings;
            obj.AllowRecording = AllowRecording;
            obj.EnableHDCP = EnableHDCP;
            obj.RequestFriendlyNameAsHostname = RequestFriendlyNameAsHostname;
            obj.AllowForceReboot = AllowForceReboot;
            obj.DisableAudio = DisableAudio;
            obj.DisablePowerButton = DisablePowerButton;
            obj.Rs232 = Rs232?.DeepClone() as Rs232Settings;
            obj.EnableWakeOnLan = EnableWakeOnLan;
            obj.PowerRecoveryPolicy = PowerRecoveryPolicy;
            obj.EnablePreviewMode = EnablePreviewMode;

            return obj;
        }

        /// <summary>
        /// Virtual so a subclass can substitute its own clone. This version starts from a new
        /// Settings, whose constructor-made sub-objects are then overwritten by the typed overload.
        /// </summary>
        public virtual object DeepClone()
        {
            return DeepClone(new Settings());
        }

        /// <summary>
        /// Sets the flag that the three ShouldSerialize methods read; passing true makes each of
        /// them return false.
        /// </summary>
        public void SetExcludePropertiesFromSerialization(bool excluded)
        {
            propertiesExcludedFromSerialization = excluded;
        }
        /// <summary>
        /// ShouldSerialize followed by a property name is the hook that some serializers call
        /// before writing that property. Each of these methods returns false while exclusion is on.
        /// </summary>
        public bool ShouldSerializeEthernetInterface()
        {
            return !propertiesExcludedFromSerialization;
        }
        public bool ShouldSerializeEthernetInterface1()
        {
            return !propertiesExcludedFromSerialization;
        }
        public bool ShouldSerializeEthernetInterface2()
        {
            return !propertiesExcludedFromSerialization;
        }

    }
}
