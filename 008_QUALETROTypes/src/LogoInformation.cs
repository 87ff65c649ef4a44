/*
 * Serializable record of a logo file's path, name and size, with value equality, hashing and
 * copying. Values are set through the three-argument constructor. Because the setters are private,
 * only code inside this class, such as DeepClone, can change them afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types;

[Serializable]
[DataContract]
public class LogoInformation
{
    public LogoInformation(string logoPath, string logoName, long logoSize)
    {
        LogoPath = logoPath;
        LogoName = logoName;
        LogoSize = logoSize;
    }

    /// <summary>
    /// Leaves path and name null and size 0. DeepClone() relies on this constructor to get a blank
    /// target.
    /// </summary>
    public LogoInformation()
    {
    }

    [DataMember] public string LogoPath { get; private set; }

    [DataMember] public string LogoName { get; private set; }

    [DataMember] public long LogoSize { get; private set; }


    public static bool operator ==(LogoInformation left, LogoInformation right)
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

    public static bool operator !=(LogoInformation left, LogoInformation right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as LogoInformation);
    }

    public bool Equals(LogoInformation other)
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

        // Paths and names are compared with string ==, so values that differ only in letter case
        // are not equal.
        return (LogoPath == other.LogoPath) && (LogoName == other.LogoName) && (LogoSize == other.LogoSize);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int hash = LogoPath?.GetHashCode() ?? 0;
            hash = ((hash << 2) | (hash >> 30)) + (LogoName?.GetHashCode() ?? 0);
            // With path and name both null and size 7, the hash goes 0, then 0, then 0+7=7.
            hash = ((hash << 2) | (hash >> 30)) + LogoSize.GetHashCode();
            return hash;
        }
    }

    /// <summary>
    /// The private setters can be reached here because access is checked per class, not per
    /// instance. obj must not be null.
    /// </summary>
    public LogoInformation DeepClone(LogoInformation obj)
    {
        obj.LogoPath = LogoPath;
        obj.LogoName = LogoName;
        obj.LogoSize = LogoSize;

        return obj;
    }

    public virtual object DeepClone()
    {
        return DeepClone(new LogoInformation());
    }
}
