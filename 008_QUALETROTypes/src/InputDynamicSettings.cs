/*
 * Data-contract record of one port's settings (port index, gain and mute), with value equality,
 * hashing and copying. The operators, Equals and GetHashCode all use the same three properties, so
 * equal instances always hash alike. DeepClone() allocates a fresh instance and fills it through
 * DeepClone(obj).
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace QUALETRO.Types;

[Serializable]
[DataContract]
public class InputDynamicSettings
{
    [DataMember] public int PortIndex { get; set; }

    [DataMember] public int Gain { get; set; }

    [DataMember] public bool Mute { get; set; }

    /// <summary>
    /// Equal references, including two nulls, count as equal; a single null never does.
    /// </summary>
    public static bool operator ==(InputDynamicSettings left, InputDynamicSettings right)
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

    public static bool operator !=(InputDynamicSettings left, InputDynamicSettings right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as InputDynamicSettings);
    }

    public bool Equals(InputDynamicSettings other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // An instance of a derived type never equals a base instance, even when all three values
        // match.
        if (GetType() != other.GetType())
        {
            return false;
        }

        return PortIndex == other.PortIndex && Gain == other.Gain && Mute == other.Mute;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int hash = PortIndex.GetHashCode();
            // An int hashes to its own value and true hashes to 1, so PortIndex 3, Gain 5 and Mute
            // true give 3, then 12+5=17, then 68+1=69.
            hash = ((hash << 2) | (hash >> 30)) + Gain.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Mute.GetHashCode();
            return hash;
        }
    }

    public virtual object DeepClone()
    {
        return DeepClone(new InputDynamicSettings());
    }

    /// <summary>
    /// Copies into the given obj, which must not be null, and returns that same object.
    /// </summary>
    public InputDynamicSettings DeepClone(InputDynamicSettings obj)
    {
        obj.PortIndex = PortIndex;
        obj.Gain = Gain;
        obj.Mute = Mute;
        return obj;
    }
}
