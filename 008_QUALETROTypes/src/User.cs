/*
 * Describes a user account (name, two admin flags and a permission list) and a wrapper,
 * UserEdition, that pairs a user with a password and a flag saying whether to overwrite it. User
 * equality checks the name and both admin flags first, then the permission lists in order. The
 * hash mixes the same fields, adding each permission in list order so it agrees with the
 * order-sensitive equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class User
    {
        /// <summary>
        /// Name starts empty and Permissions starts as an empty list, so Equals and GetHashCode
        /// never meet null on a fresh instance.
        /// </summary>
        public User()
        {
            Name = string.Empty;
            Permissions = new List<UserPermissions>();
        }

        /*
         * Case sensitive 
         */
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsAdmin { get; set; }

        /*
         * Indicates that the user is the first administrator.
         */
        [DataMember, ApiMember(Description = "Only true for the first administrator, must be false for other admins")]
        public bool IsDefaultAdmin { get; set; }

        /*
        * Determines the permissions of a user
        */
        [DataMember, 
         ApiMember(Description = "List of permissions of the user. An admin user must have all 3 permissions"),
         ApiAllowableValues("Permissions", typeof(UserPermissions))]
        public List<UserPermissions> Permissions { get; set; }

        public static bool operator ==(User left, User right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (left is null || right is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(User left, User right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as User);
        }

        public bool Equals(User other)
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

            // The scalar fields are checked first, so the list comparison runs only when they all
            // match.
            bool areEqual = ((Name == other.Name) && 
                             (IsAdmin == other.IsAdmin) && 
                            (IsDefaultAdmin == other.IsDefaultAdmin));
            if (!areEqual)
            {
                return false;
            }

            // SequenceEqual is sensitive to order and count: [A, B] differs from [B, A] and from
            // [A, A, B]. It throws ArgumentNullException if either list is null.
            bool permissionsMatch = Permissions.SequenceEqual(other.Permissions);

            if (!permissionsMatch)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Skips Permissions when it is null, but calls Name.GetHashCode with no null check. Each
        /// permission is mixed in list order, matching the order-sensitive Equals.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = Name.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsAdmin.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsDefaultAdmin.GetHashCode();
            if (Permissions != null)
            {
                foreach (var permission in Permissions)
                {
                    hash = ((hash << 2) | (hash >> 30)) + permission.GetHashCode();
                }
            }

            return hash;
        }
    }

    /// <summary>
    /// The constructor creates an empty User. Password starts null and OverwritePassword starts
    /// false.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserEdition
    {
        public UserEdition()
        {
            User = new();
        }

        /*
         * name and permissions
         */
        [DataMember]
        public User User { get; set; }

        /*
        * Password to be associated with the username
        */
        [DataMember]
        public string Password { get; set; }

        /*
        * Determines if the password should be updated or not
        */
        [DataMember]
        public bool OverwritePassword { get; set; }
    }
}
