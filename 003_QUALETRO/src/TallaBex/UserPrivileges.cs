/*
 * Carries four permission flags and gives them value equality: two instances are equal only when
 * their runtime types are identical and all four flags match. The == operator settles reference
 * identity and nulls before calling Equals. Equals(object) funnels into the typed overload, so
 * every path ends in the same flag comparison.
 */
using System;

namespace TallaBex
{
    public class UserPrivileges
    {
        /// <summary>
        /// Protected, so instances come only from derived classes; every flag starts false, meaning
        /// no rights until a subclass constructor sets them.
        /// </summary>
        protected UserPrivileges()
        {
            IsAdmin = false;
            CanDoBasicEdit = false;
            CanReboot = false;
            IsAuthorized = false;
        }
        
        public bool IsAdmin { get; internal set; }
        public bool CanDoBasicEdit { get; internal set; }
        public bool CanReboot { get; internal set; }
        public bool IsAuthorized { get; internal set; }

        public static bool operator ==(UserPrivileges left, UserPrivileges right)
        {
            if (object.ReferenceEquals(left, right))
            {
                // Same object
                return true;
            }

            if (left is null || right is null)
            {
                // one is null
                return false;
            }

            // Equals handles the case of null on right side.
            return left.Equals(right);
        }

        public static bool operator !=(UserPrivileges left, UserPrivileges right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // Note that it is safe to pass null as right side.
            return Equals(obj as UserPrivileges);
        }

        public bool Equals(UserPrivileges other)
        {
            if (other is null)
            {
                return false;
            }

            // Same object
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Check classes to make sure them are exactly the same type.
            if (GetType() != other.GetType())
            {
                return false;
            }

            // Reached only for pairs of the same type, so a MaevexUserPrivileges and an
            // SV2UserPrivileges holding the same four flags are still unequal.
            return (IsAuthorized == other.IsAuthorized) &&
                   (CanDoBasicEdit == other.CanDoBasicEdit) &&
                   (CanReboot == other.CanReboot) &&
                   (IsAdmin == other.IsAdmin);
        }

        public override int GetHashCode()
        {
            // Each step shifts the running hash two bits and adds the next flag as 0 or 1, giving
            // each flag its own two-bit slot. With all four true the hash goes 1, then 4+1=5,
            // 20+1=21, 84+1=85; with all false it stays 0.
            int hash = (CanDoBasicEdit).GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + CanReboot.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsAdmin.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsAuthorized.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Lists all four flags as text, and SV2UserPrivileges appends its two extra flags to this
        /// string.
        /// </summary>
        public override string ToString()
        {
            return "IsAuthorized" + IsAuthorized.ToString() + " IsAdmin: " + IsAdmin.ToString() + " CanDoBasicEdits: " + CanDoBasicEdit.ToString() + " CanReboot: " + CanReboot.ToString();
        }
    }
}
