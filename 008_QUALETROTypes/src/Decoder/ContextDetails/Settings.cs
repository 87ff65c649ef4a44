/*
 * Holds nine serializable settings: a friendly name, nested network, pipeline, time and
 * serial-port objects, power and wake flags, and a recovery policy. The == and != operators route
 * to Equals, which compares every member, and GetHashCode folds the same members in the same
 * order. A member added to the class must go into Equals, GetHashCode and DeepClone together, or
 * equal objects can hash apart and clones lose data.
 */
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder.ContextDetails;

[DataContract]
[Serializable]
public class Settings : IEquatable<Settings>, IDeepCloneable
{
    [DataMember]
    public string? FriendlyName { get; set; } = null;

    [DataMember]
    public EthernetInterface? EthernetInterface { get; set; } = null;

    [DataMember]
    public Pipeline? Pipeline { get; set; } = null;

    [DataMember]
    public TimeSettings? TimeSettings { get; set; } = null;

    [DataMember]
    public bool AllowForceReboot { get; set; } = false;

    [DataMember]
    public bool DisablePowerButton { get; set; } = false;

    [DataMember]
    public Rs232Settings? Rs232 { get; set; } = null;

    [DataMember]
    public bool EnableWakeOnLan { get; set; } = false; // Wake on Lan enabled

    [DataMember]
    public PowerRecoveryPolicy PowerRecoveryPolicy { get; set; }

    public static bool operator !=(Settings left, Settings right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Two nulls are equal, a null left side equals only a null right side, and otherwise the left
    /// instance's Equals decides.
    /// </summary>
    public static bool operator ==(Settings left, Settings right)
    {
        if (left is not null)
            return left.Equals(right);
        return right is null;
    }

    public bool Equals(Settings other)
    {
        // With a non-null argument this goes through operator ==, which calls other.Equals(null);
        // that call sees null == null as true and returns false, so the check does not recurse
        // further.
        if (other == null)
        {
            return false;
        }

        // Optimization for a common success case.
        if (Object.ReferenceEquals(this, other))
        {
            return true;
        }

        // Nested objects are compared with their own == operators, so whether they match by value
        // or by reference depends on those types.
        return
            this.AllowForceReboot == other.AllowForceReboot &&
            this.DisablePowerButton == other.DisablePowerButton &&
            this.EnableWakeOnLan == other.EnableWakeOnLan &&
            this.FriendlyName == other.FriendlyName &&
            this.EthernetInterface == other.EthernetInterface &&
            this.TimeSettings == other.TimeSettings &&
            this.PowerRecoveryPolicy == other.PowerRecoveryPolicy &&
            this.Rs232 == other.Rs232 &&
            this.Pipeline == other.Pipeline;
    }

    public override bool Equals(object obj) => this.Equals(obj as Settings);

    public override int GetHashCode()
    {
        HashCodeBuilder builder = 0;
        builder.Add(this.AllowForceReboot);
        builder.Add(this.DisablePowerButton);
        builder.Add(this.EnableWakeOnLan);
        builder.Add(this.FriendlyName);
        builder.Add(this.EthernetInterface);
        builder.Add(this.TimeSettings);
        builder.Add(this.PowerRecoveryPolicy);
        builder.Add(this.Rs232);
        builder.Add(this.Pipeline);
        return builder;
    }

    public object DeepClone()
    {
        if (this == null) return null;
        // Strings, flags and the policy are assigned directly; each nested object is cloned
        // through DeepCloneInferred, and a null one stays null.
        return new Settings()
        {
            AllowForceReboot = AllowForceReboot,
            DisablePowerButton = DisablePowerButton,
            EnableWakeOnLan = EnableWakeOnLan,
            FriendlyName = FriendlyName,
            EthernetInterface = this.EthernetInterface?.DeepCloneInferred(),
            TimeSettings = this.TimeSettings?.DeepCloneInferred(),
            PowerRecoveryPolicy = this.PowerRecoveryPolicy,
            Rs232 = Rs232?.DeepCloneInferred(),
            Pipeline = this.Pipeline?.DeepCloneInferred()
        };
    }
}
