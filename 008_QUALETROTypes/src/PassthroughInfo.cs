/*
 * Holds a passthrough capability flag, a monitor-present flag, the monitor's manufacturer and
 * model, and a preferred VideoMode. Equality and hashing are tiered: MonitorIsPresent matters only
 * when IsPassthroughCapable is true, and Manufacturer, Model and PreferredMode only when both
 * flags are true. Leftover details from an inactive state therefore never make two instances
 * differ. ToString prints every field, and DeepClone shares the strings but clones PreferredMode.
 */
using System;
using System.Globalization;

namespace QUALETRO.Types
{
    [Serializable]
    public class PassthroughInfo : IEquatable<PassthroughInfo>, IDeepCloneable
    {
        public bool IsPassthroughCapable { get; set; }

        public bool MonitorIsPresent { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public VideoMode PreferredMode { get; set; }

        /// <summary>
        /// The casts to object keep the null test from re-entering this operator, so only two
        /// distinct non-null references reach Equals.
        /// </summary>
        public static bool operator ==(PassthroughInfo left, PassthroughInfo right)
        {
            if (ReferenceEquals(left, right))
            {
                return true; // also handles (null, null)
            }
            if ((object)left == null || (object)right == null)
            {
                return false;
            }
            return left.Equals(right);
        }

        public static bool operator !=(PassthroughInfo left, PassthroughInfo right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PassthroughInfo);
        }

        /// <summary>
        /// Two instances with IsPassthroughCapable false are equal whatever their other fields
        /// hold. Two capable instances both without a monitor are equal regardless of manufacturer,
        /// model or mode.
        /// </summary>
        public bool Equals(PassthroughInfo other)
        {
            if (other == null)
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

            var result = IsPassthroughCapable == other.IsPassthroughCapable;

            if (result && IsPassthroughCapable)
            {
                result = MonitorIsPresent == other.MonitorIsPresent;
            }

            if (result && IsPassthroughCapable && MonitorIsPresent)
            {
                result = Manufacturer == other.Manufacturer &&
                    Model == other.Model &&
                    PreferredMode == other.PreferredMode;
            }

            return result;
        }

        /// <summary>
        /// Hashes the same gated fields as Equals, with null strings or a null mode adding 0, so
        /// instances that compare equal hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = IsPassthroughCapable.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + (IsPassthroughCapable ? MonitorIsPresent.GetHashCode() : 0);
            if (IsPassthroughCapable && MonitorIsPresent)
            {
                hashCode = (hashCode << 2 | hashCode >> 30) + (Manufacturer?.GetHashCode() ?? 0);
                hashCode = (hashCode << 2 | hashCode >> 30) + (Model?.GetHashCode() ?? 0);
                hashCode = (hashCode << 2 | hashCode >> 30) + (PreferredMode?.GetHashCode() ?? 0);
            }
            return hashCode;
        }

        /// <summary>
        /// Uses invariant culture and prints all five fields whatever the flags. A null
        /// Manufacturer or Model shows as missing, and a null PreferredMode as missing!.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "Passthrough capable = {0}, Monitor present = {1} , Manufaturer = {2}, Model = {3}, PreferredMode = {4}",
                IsPassthroughCapable, MonitorIsPresent, Manufacturer ?? "missing", Model ?? "missing",
                PreferredMode?.ToString() ?? "missing!");
        }

        /// <summary>
        /// Always builds a plain PassthroughInfo, and PreferredMode is copied through its own
        /// DeepClone instead of being shared.
        /// </summary>
        public virtual object DeepClone()
        {
            var obj = new PassthroughInfo();
            obj.IsPassthroughCapable = IsPassthroughCapable;
            obj.MonitorIsPresent = MonitorIsPresent;
            obj.Manufacturer = Manufacturer;
            obj.Model = Model;
            obj.PreferredMode = PreferredMode?.DeepClone() as VideoMode;
            return obj;
        }
    }
}
