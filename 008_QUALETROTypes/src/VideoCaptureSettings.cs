/*
 * Holds the settings of a video capture: user action, pixel format, EDID handling, an action
 * button and optional periodic snapshots. Equals, GetHashCode and ToString treat the three
 * snapshot fields as meaningful only while EnablePeriodicSnapshot is true. So settings that differ
 * only in those fields while snapshots are off compare equal and hash alike. DeepClone still
 * copies every field through a protected overload that fills an instance supplied by the caller.
 */
namespace QUALETRO.Types;

using System;
using System.Globalization;
using System.Runtime.Serialization;

using ServiceStack;


[Serializable]
[DataContract]
public class VideoCaptureSettings : IEquatable<VideoCaptureSettings>, IDeepCloneable
{
    /// <summary>
    /// The defaults give no EDID override, pass-through not disabled and no action button.
    /// Snapshots are off but preset to PNG every 5 seconds at width 192, so turning them on needs
    /// no other change.
    /// </summary>
    public VideoCaptureSettings()
    {
        UserAction = UserAction.Stop;
        PixelFormat = PixelFormat.YUV420_8bits;
        EDIDOverride = string.Empty;
        DisableEDIDPassThrough = false;
        ActionButtonID = ActionButtonID.Invalid;
        EnablePeriodicSnapshot = false;
        SnapshotPeriod = TimeSpan.FromSeconds(5);
        SnapshotFormat = ImageFileFormat.PNG;
        SnapshotWidth = 192u;
    }


    [DataMember]
    public UserAction UserAction { get; set; }

    [DataMember]
    public PixelFormat PixelFormat { get; set; }

    [DataMember(IsRequired = false)]
    public string EDIDOverride { get; set; }

    [DataMember(IsRequired = false)]
    public bool DisableEDIDPassThrough { get; set; }

    [DataMember(IsRequired = false)]
    public ActionButtonID ActionButtonID { get; set; }

    [DataMember(IsRequired = false)]
    public bool EnablePeriodicSnapshot { get; set; }

    [DataMember(IsRequired = false)]
    public TimeSpan SnapshotPeriod { get; set; }

    [DataMember(IsRequired = false)]
    public ImageFileFormat SnapshotFormat { get; set; }

    [DataMember(IsRequired = false)]
    public uint SnapshotWidth { get; set; }

    #region Equality & HashCode

    public static bool operator ==(VideoCaptureSettings left, VideoCaptureSettings right)
    {
        if (ReferenceEquals(left, right))
        {
            return true;
        }

        if (left is null || right is null)
        {
            return false;
        }

        return left.Equals(right);
    }

    public static bool operator !=(VideoCaptureSettings left, VideoCaptureSettings right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as VideoCaptureSettings);
    }

    public bool Equals(VideoCaptureSettings other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (GetType() != other.GetType())
        {
            return false;
        }

        // EnablePeriodicSnapshot is compared here, so by the next block both sides agree on
        // whether snapshots are on.
        bool equal = UserAction == other.UserAction && PixelFormat == other.PixelFormat && EDIDOverride == other.EDIDOverride && DisableEDIDPassThrough == other.DisableEDIDPassThrough && ActionButtonID == other.ActionButtonID && EnablePeriodicSnapshot == other.EnablePeriodicSnapshot;

        // check snapshot data only when snapshot is requested
        if (equal && EnablePeriodicSnapshot)
        {
            equal = SnapshotPeriod == other.SnapshotPeriod && SnapshotFormat == other.SnapshotFormat && SnapshotWidth == other.SnapshotWidth;
        }

        return equal;
    }

    public override int GetHashCode()
    {
        int hashCode = UserAction.GetHashCode();

        // Each step shifts the running value left by two bits, ORs in the value shifted right by
        // 30, then adds the next field's hash. For example, a running value of 5 becomes 20 plus
        // that hash.
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + PixelFormat.GetHashCode();
        // Null, empty and whitespace-only overrides all add 0, which keeps a null EDIDOverride
        // from throwing.
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (string.IsNullOrWhiteSpace(EDIDOverride) ? 0 : EDIDOverride.GetHashCode());
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + DisableEDIDPassThrough.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + ActionButtonID.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + EnablePeriodicSnapshot.GetHashCode();

        // This mirrors Equals: snapshot fields are hashed only when enabled, so objects that
        // compare equal produce equal hashes.
        if (EnablePeriodicSnapshot)
        {
            hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + SnapshotPeriod.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + SnapshotFormat.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + SnapshotWidth.GetHashCode();
        }

        return hashCode;
    }
    #endregion


    #region Object Model
    public override string ToString()
    {
        // Missing or whitespace-only overrides print as None. Invariant culture keeps the text
        // independent of the machine's locale.
        string s = string.Format(CultureInfo.InvariantCulture, "User action = {0}, Pixel format = {1}, EDID override = {2}, disable EDID pass through = {3}, Action button = {4}, Periodic snapshot = {5}", UserAction, PixelFormat, string.IsNullOrWhiteSpace(EDIDOverride) ? "None" : EDIDOverride, DisableEDIDPassThrough, ActionButtonID, EnablePeriodicSnapshot);

        if (EnablePeriodicSnapshot)
        {
            s += string.Format(CultureInfo.InvariantCulture, ", period = {0}, Format = {1}, Width = {2}", SnapshotPeriod, SnapshotFormat, SnapshotWidth);
        }

        return s;
    }
    #endregion //Object Model


    #region Implements IDeepCloneable
    public virtual object DeepClone()
    {
        return DeepClone(new VideoCaptureSettings());
    }

    /// <summary>
    /// Data contract deserialization does not run the constructor, so this resets EDIDOverride to
    /// empty before members are read. A payload without the optional member then leaves it empty
    /// rather than null.
    /// </summary>
    [OnDeserializing]
    public void OnDeserializing(StreamingContext context)
    {
        EDIDOverride = string.Empty;
    }

    /// <summary>
    /// Copies every field into the given instance and returns it, or returns null when given null.
    /// All fields are values or strings, so plain assignment is enough.
    /// </summary>
    protected VideoCaptureSettings DeepClone(VideoCaptureSettings obj)
    {
        if (obj == null)
        {
            return null;
        }

        obj.UserAction = UserAction;
        obj.PixelFormat = PixelFormat;
        obj.EDIDOverride = EDIDOverride;
        obj.DisableEDIDPassThrough = DisableEDIDPassThrough;
        obj.ActionButtonID = ActionButtonID;
        obj.EnablePeriodicSnapshot = EnablePeriodicSnapshot;
        obj.SnapshotPeriod = SnapshotPeriod;
        obj.SnapshotFormat = SnapshotFormat;
        obj.SnapshotWidth = SnapshotWidth;

        return obj;
    }
    #endregion
}
