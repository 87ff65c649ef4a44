using System;
using System.Runtime.Serialization;

using System.Text;

namespace QUALETRO.Types
{
    /// <summary>
    /// Credentials (username/password).
    /// </summary>
    [DataContract]
    [System.Serializable]
    public class Credentials
        : IEquatable<Credentials>, IDeepCloneable
    {
        /// <summary>
        /// The default empty credentials
        /// </summary>
        public static readonly Credentials Empty = new Credentials();

        /// <summary>
        /// Initializes a new instance of the <see cref="Credentials"/> class.
        /// </summary>
        public Credentials()
        {
            // Members start empty rather than null. Empty is built here and has settable members,
            // so clone it before changing anything.
            this.UserName = string.Empty;
            this.Password = string.Empty;
            this.Domain = string.Empty;
        }

        /// <summary>
        /// Gets or sets a value that represents the username.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets a value that represents the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets a value that represents the authorization domain.
        /// </summary>
        /// <value>
        /// The domain.
        /// </value>
        [DataMember]
        public string Domain { get; set; }

        #region operators
        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">a.</param>
        /// <param name="right">b.</param>
        /// <returns>true/false.</returns>
        public static bool operator ==(Credentials left, Credentials right)
        {
            // A null left side equals only a null right side. Otherwise Equals handles a null
            // right side and returns false.
            if (((object)left) == null)
                return ((object)right) == null;

            return left.Equals(right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">a.</param>
        /// <param name="right">b.</param>
        /// <returns>true/false.</returns>
        public static bool operator !=(Credentials left, Credentials right)
        {
            return !(left == right);
        }

        #endregion operators

        #region overrides

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Credentials);
        }
        #endregion overrides

        #region IEquatable<Credentials>

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(Credentials other)
        {
            // For a non-null other, operator == calls Equals(null) once, and that call returns
            // false at this same check.
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (this.GetType() != other.GetType())
                return false;

            // Each field treats null and empty as equal, and otherwise compares ordinally and
            // case-sensitively. Later fields are checked only while all earlier ones match.
            bool result = false;

            if (string.IsNullOrEmpty(this.UserName))
            {
                result = string.IsNullOrEmpty(other.UserName);
            }
            else
            {
                result = this.UserName == other.UserName;
            }

            if (result)
            {
                if (string.IsNullOrEmpty(this.Password))
                {
                    result = string.IsNullOrEmpty(other.Password);
                }
                else
                {
                    result = this.Password == other.Password;
                }
            }

            if (result)
            {
                if (string.IsNullOrEmpty(this.Domain))
                {
                    result = string.IsNullOrEmpty(other.Domain);
                }
                else
                {
                    result = this.Domain == other.Domain;
                }
            }

            return result;
        }
        #endregion IEquatable<Credentials>

        #region methods
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Order matters: UserName, then Password, then Domain. A null member contributes
                // 0.
                int result = this.UserName?.GetHashCode() ?? 0;
                result = ((result << 2) | (result >> 30)) + (this.Password?.GetHashCode() ?? 0);
                result = ((result << 2) | (result >> 30)) + (this.Domain?.GetHashCode() ?? 0);
                return result;
            }
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("UserName: ").AppendLine(this.UserName);
            // The password value is never written; only a fixed placeholder line appears.
            stringBuilder.AppendLine("Password: not displayed");
            // The Domain line appears only when Domain is non-empty. UserName is always written,
            // even when empty.
            if (!string.IsNullOrEmpty(this.Domain))
            {
                stringBuilder.Append("Domain: ").AppendLine(this.Domain);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns a new instance of this object containing a deep copy of all values
        /// in each field of this instance, including instances referenced by fields of this class.
        /// </summary>
        /// <returns>A cloned instance of the <see cref="Credentials" />.</returns>
        public virtual object DeepClone()
        {
            return this.DeepClone(new Credentials());
        }

        /// <summary>
        /// Does a deep copy of this instance and all instances it references.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The populated <paramref name="obj" />, or <c>null</c> if it is <c>null</c>.</returns>
        protected Credentials DeepClone(Credentials obj)
        {
            // Returns null for a null target instead of throwing.
            if (obj == null)
                return null;

            obj.UserName = this.UserName;
            obj.Password = this.Password;
            obj.Domain = this.Domain;

            return obj;
        }
        #endregion methods
    }
}
