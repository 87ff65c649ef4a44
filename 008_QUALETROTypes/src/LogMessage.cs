/*
 * Serializable log line holding its message text and its time, both as strings, with value
 * equality, hashing, copying and a display form. Both strings are compared with string ==, which
 * is ordinal and case-sensitive.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace QUALETRO.Types;

[Serializable]
[DataContract]
public class LogMessage : IEquatable<LogMessage>, IDeepCloneable
{
    [DataMember] public string Message { get; set; }

    [DataMember] public string Time { get; set; }

    public static bool operator ==(LogMessage left, LogMessage right)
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

    public static bool operator !=(LogMessage left, LogMessage right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as LogMessage);
    }

    public bool Equals(LogMessage other)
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

        return (Message == other.Message)
               && (Time == other.Time);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // A null Message or a null Time hashes as 0, so a message with both null hashes to 0.
            int hash = Message?.GetHashCode() ?? 0;
            hash = ((hash << 2) | (hash >> 30)) + (Time?.GetHashCode() ?? 0);
            return hash;
        }
    }

    /// <summary>
    /// obj must not be null. The two strings are shared rather than copied, which is harmless
    /// because strings are immutable.
    /// </summary>
    public LogMessage DeepClone(LogMessage obj)
    {
        obj.Message = Message;
        obj.Time = Time;

        return obj;
    }

    public virtual object DeepClone()
    {
        return DeepClone(new LogMessage());
    }

    /// <summary>
    /// Time comes first: Time "10:15" and Message "boot" give "10:15 ----------- boot".
    /// </summary>
    public override string ToString()
    {
        return $"{Time} ----------- {Message}";
    }
}
