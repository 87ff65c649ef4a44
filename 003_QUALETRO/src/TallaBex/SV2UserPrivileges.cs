using System;

namespace TallaBex
{
    /// <summary>
    /// Adds the QUALETRO-only flags IsDefaultAdmin and CanEditUsers, and both take part in equality and
    /// hashing.
    /// </summary>
    public sealed class SV2UserPrivileges : UserPrivileges
    {
        /// <summary>
        /// user and user.Permissions must be non-null. Any user passed here yields IsAuthorized
        /// true, whatever permissions it holds.
        /// </summary>
        internal SV2UserPrivileges(QUALETRO.Types.User user)
        {
            IsAdmin = user.IsAdmin;
            IsDefaultAdmin = user.IsDefaultAdmin;
            CanDoBasicEdit = user.Permissions.Contains(QUALETRO.Types.UserPermissions.CanApply);
            CanReboot = user.Permissions.Contains(QUALETRO.Types.UserPermissions.CanReboot);
            CanEditUsers = user.Permissions.Contains(QUALETRO.Types.UserPermissions.CanEditUserTable);
            IsAuthorized = true; //If we go from a null user to a valid user we should assume we can edit.
        }

        /// <summary>
        /// With no user, every flag stays false, IsAuthorized included.
        /// </summary>
        internal SV2UserPrivileges()
        {
            IsDefaultAdmin = false; // No user  
            CanEditUsers = false; //No user
        }

        public bool IsDefaultAdmin { get; internal set; }
        public bool CanEditUsers { get; private set; }

        public static bool operator ==(SV2UserPrivileges left, SV2UserPrivileges right)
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

        public static bool operator !=(SV2UserPrivileges left, SV2UserPrivileges right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // Note that it is safe to pass null as right side.
            return Equals(obj as SV2UserPrivileges);
        }

        public bool Equals(SV2UserPrivileges other)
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
            return base.Equals((UserPrivileges)other) &&
                   IsDefaultAdmin == other.IsDefaultAdmin &&
                   CanEditUsers == other.CanEditUsers;
        }

        public override int GetHashCode()
        {
            // Continues the base hash with two more rounds. With every flag false the base gives 0
            // and the result stays 0; with only IsDefaultAdmin true it is 1.
            int hash = base.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + CanEditUsers.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsDefaultAdmin.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            return base.ToString() + "IsDefaultAdmin: " + IsDefaultAdmin.ToString() + " CanEditUsers: " + CanEditUsers.ToString();
        }
    }
}
