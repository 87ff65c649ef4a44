/*
 * Holds the measured properties of one active stream, such as frame size and rate, bit rate, audio
 * profile, sampling rate, channel count and state, plus optional discovery details, as a data
 * contract whose members may all be absent. Equality and hashing use all eight properties, so
 * instances compare by value. DeepClone builds a new instance that runs the nested
 * DiscoveredStreamInformation through DeepCloneInferred and assigns the remaining values directly.
 */
using System.Runtime.Serialization;
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails;

[Serializable]
[DataContract]
public class ActiveStreamInformation : IDeepCloneable, IEquatable<ActiveStreamInformation>
{
    [DataMember(IsRequired = false)]
    public DiscoveredStreamInformation? DiscoveredInformation { get; set; }

    [DataMember(IsRequired = false)]
    public Size? FrameSize { get; set; }

    [DataMember(IsRequired = false)]
    public FrameRate? FrameRate { get; set; }

    [DataMember(IsRequired = false)]
    public double? AverageBitRate { get; set; }

    [DataMember(IsRequired = false)]
    public AACProfile? AACProfile { get; set; }

    [DataMember(IsRequired = false)]
    public int? AudioSamplingRate { get; set; }

    [DataMember(IsRequired = false)]
    public int? NumberOfAudioChannels { get; set; }

    [DataMember(IsRequired = false)]
    public StreamState? StreamState { get; set; }

    /// <summary>
    /// Null-safe value equality: with a non-null left side it defers to Equals, and with a null
    /// left side it is true only when right is also null.
    /// </summary>
    public static bool operator ==(ActiveStreamInformation? left, ActiveStreamInformation? right) =>
        left?.Equals(right) ?? right is null;
    public static bool operator !=(ActiveStreamInformation? left, ActiveStreamInformation? right) => !(left == right);

    public bool Equals(ActiveStreamInformation? other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        // DiscoveredInformation is compared with its own == operator, so two separately built
        // discovery records with equal values count as equal here too.
        return
            DiscoveredInformation == other.DiscoveredInformation &&
            FrameSize == other.FrameSize &&
            FrameRate == other.FrameRate &&
            AverageBitRate == other.AverageBitRate &&
            AACProfile == other.AACProfile &&
            AudioSamplingRate == other.AudioSamplingRate &&
            NumberOfAudioChannels == other.NumberOfAudioChannels &&
            StreamState == other.StreamState;
    }

    public override bool Equals(object? obj) => Equals(obj as ActiveStreamInformation);

    public override int GetHashCode() => new HashCodeBuilder()
        .Add(DiscoveredInformation)
        .Add(FrameSize)
        .Add(FrameRate)
        .Add(AverageBitRate)
        .Add(AACProfile)
        .Add(AudioSamplingRate)
        .Add(NumberOfAudioChannels)
        .Add(StreamState);

    public object? DeepClone()
    {
        if (this is null) return null;

        // Only DiscoveredInformation goes through DeepCloneInferred; every other member is a
        // nullable value type assigned straight from this instance.
        return new ActiveStreamInformation
        {
            DiscoveredInformation = DiscoveredInformation.DeepCloneInferred(),
            FrameSize = FrameSize,
            FrameRate = FrameRate,
            AverageBitRate = AverageBitRate,
            AACProfile = AACProfile,
            AudioSamplingRate = AudioSamplingRate,
            NumberOfAudioChannels = NumberOfAudioChannels,
            StreamState = StreamState,
        };
    }
}
