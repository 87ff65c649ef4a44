/*
 * Maps section names to ulong marks, one counter per section of a context, with constants naming
 * the boot, user-account, information, settings and statistics sections that the context update
 * code reads and writes. Equality compares entries in enumeration order, hashing mixes each key's
 * and value's hash codes in that same order, and cloning copies every entry into a new map.
 */
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails;

public class MarkMap : Dictionary<string, ulong>, IEquatable<MarkMap>, IDeepCloneable
{
    public const string GeneralBootMarkKey = "General.BootMark";
    public const string GeneralUserAccountMarkKey = "General.UserAccountMark";
    public const string StaticInformationKey = "Info.StaticInformation";
    public const string InformationVersionsKey = "Info.InformationVersions";
    public const string GenericInformationKey = "Info.GenericInformation";
    public const string PipelineInformationKey = "Info.PipelineInformation";
    public const string StreamInformationKey = "Info.StreamInformation";
    public const string SettingsKey = "Settings";
    public const string StatisticsKey = "Statistics";

    public MarkMap()
    {
    }

    /// <summary>
    /// Copies each entry of the given dictionary into this map; a null dictionary yields an empty
    /// map.
    /// </summary>
    public MarkMap(Dictionary<string, ulong> dictionary) => AddDictionary(dictionary);

    public static bool operator ==(MarkMap? left, MarkMap? right) =>
        left?.Equals(right) ?? right is null;
    public static bool operator !=(MarkMap? left, MarkMap? right) => !(left == right);
    public static MarkMap DeepClone(Dictionary<string, ulong> dictionary)
    {
        return new(dictionary);
    }

    public override bool Equals(object? obj) => Equals(obj as MarkMap);

    public bool Equals(MarkMap? other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        // SequenceEqual compares key/value pairs by position, so both maps need the same count and
        // must yield matching pairs in the same order.
        return this.SequenceEqual(other);
    }

    public override int GetHashCode()
    {
        var hashCodeBuilder = new HashCodeBuilder();
        foreach(var item in this)
        {
            hashCodeBuilder.Add(item.Key.GetHashCode());
            hashCodeBuilder.Add(item.Value.GetHashCode());
        }
        // Returned through HashCodeBuilder's conversion to int.
        return hashCodeBuilder;
    }

    public object DeepClone() => DeepClone((Dictionary<string, ulong>)this)!;
    private void AddDictionary(Dictionary<string, ulong>? dictionary)
    {
        if (dictionary == null)
            return;

        foreach (var entry in dictionary)
        {
            Add(entry.Key, entry.Value);
        }
    }
}
