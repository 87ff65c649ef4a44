/*
 * Data-contract description of one input port, with value equality, hashing and copying. Equality
 * first compares port index, connector type, AV support and enabled state. For analog audio, SDI
 * and genlock connectors it then hands over to the == of the matching derived type. The hash uses
 * only those four base properties, so equal inputs hash alike. DeepClone() makes a fresh instance
 * and copies every property, including the signal-presence flags that equality ignores.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types;

[Serializable]
[DataContract]
public class InputInformation : IEquatable<InputInformation>, IDeepCloneable
{
    [DataMember] public int PortIndex { get; set; }

    [DataMember] public ConnectorsType Type { get; set; } = ConnectorsType.Unknown;

    [DataMember] public bool IsEnabled { get; set; } = true;

    [DataMember] public AVCombination AVSupport { get; set; } = AVCombination.AudioAndVideo;

    /// <summary>
    /// The three signal-presence flags take no part in Equals or GetHashCode, so inputs that differ
    /// only in these flags are equal.
    /// </summary>
    [DataMember] public bool IsVideoSignalPresent { get; set; } = false;

    [DataMember] public bool IsAudioSignalPresent { get; set; } = false;

    [DataMember] public bool IsAncillarySignalPresent { get; set; } = false;

    public static bool operator ==(InputInformation left, InputInformation right)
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

    public static bool operator !=(InputInformation left, InputInformation right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as InputInformation);
    }

    public bool Equals(InputInformation other)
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

        // This base result is what gets returned for every connector type that the switch below
        // does not handle.
        bool isEqual = (PortIndex == other.PortIndex) &&
                       (Type == other.Type) &&
                       (AVSupport == other.AVSupport) &&
                       (IsEnabled == other.IsEnabled);

        // When the cast succeeds, the derived comparison replaces the base result rather than
        // being combined with it. When this object is not of the derived type, the cast throws and
        // the base result stands.
        try
        {
            switch (Type)
            {
                case ConnectorsType.AnalogAudio:
                    isEqual = (AnalogAudioInputInformation)(object)this == (AnalogAudioInputInformation)(object)other;
                    break;
                case ConnectorsType.Sdi:
                    isEqual = (SdiInputInformation)(object)this == (SdiInputInformation)(object)other;
                    break;
                case ConnectorsType.Genlock:
                    isEqual = (GenlockInputInformation)(object)this == (GenlockInputInformation)(object)other;
                    break;
            }
        }
        catch (InvalidCastException)
        {
            // Should never happen
        }

        return isEqual;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int hash = PortIndex.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + AVSupport.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Type.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsEnabled.GetHashCode();
            return hash;
        }
    }

    public virtual object DeepClone()
    {
        return DeepClone(new InputInformation());
    }

    public InputInformation DeepClone(InputInformation obj)
    {
        // A null target gives null back instead of throwing; the parameterless overload always
        // passes a new instance.
        if (obj == null)
        {
            return null;
        }

        obj.PortIndex = PortIndex;
        obj.Type = Type;
        obj.IsEnabled = IsEnabled;
        obj.AVSupport = AVSupport;
        obj.IsVideoSignalPresent = IsVideoSignalPresent;
        obj.IsAudioSignalPresent = IsAudioSignalPresent;
        obj.IsAncillarySignalPresent = IsAncillarySignalPresent;
        return obj;
    }
}
