using System;

namespace TallaBex
{
    /// <summary>
    /// The admin role grants admin, basic edit and reboot together. IsAuthorized is never set here,
    /// so it stays false.
    /// </summary>
    public sealed class MaevexUserPrivileges : UserPrivileges
    {
        /// <summary>
        /// Every instance has either all three flags true or all three false.
        /// </summary>
        internal MaevexUserPrivileges(bool isAdmin)
        {
            IsAdmin = isAdmin;
            CanDoBasicEdit = isAdmin; //If they are an admin, they can do a basic edit (using fixed username and unit's pw).
            CanReboot = isAdmin; //If they are an admin, they can reboot.
        }

        public static bool operator ==(MaevexUserPrivileges left, MaevexUserPrivileges right)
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

        public static bool operator !=(MaevexUserPrivileges left, MaevexUserPrivileges right)
        {
            return !(left == right);
        }
        
        public override bool Equals(object obj)
        {
            // Note that it is safe to pass null as right side.
            return Equals(obj as MaevexUserPrivileges);
        }

        public bool Equals(MaevexUserPrivileges other)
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

            // Check classes to make sure they are exactly the same type.
            if (GetType() != other.GetType())
            {
                return false;
            }

            // Check base class.
            return base.Equals((UserPrivileges)other);
        }

        /// <summary>
        /// There are no fields beyond the base, so hashing and equality defer to it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
