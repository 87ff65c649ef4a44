/*
 * Local-storage variant of the file settings. It adds no members, so equality, hashing and text
 * all come from FileSettingsBase once the exact type matches. Its DeepClone creates a
 * FileSettingsLocalStorage and has the base helper copy the shared members.
 * FileReader<FileSettingsLocalStorage> uses it as its settings type.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class FileSettingsLocalStorage : FileSettingsBase, IEquatable<FileSettingsLocalStorage>, IDeepCloneable
    {
        public FileSettingsLocalStorage() : base() { }

        #region Equality

        public static bool operator ==(FileSettingsLocalStorage left, FileSettingsLocalStorage right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(FileSettingsLocalStorage left, FileSettingsLocalStorage right) => !(left == right);

        /// <summary>
        /// A FileSettingsBase that is not this exact type casts to null and so compares unequal.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as FileSettingsLocalStorage);

        public bool Equals(FileSettingsLocalStorage other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Rejects instances of subclasses before the shared fields are compared.
            if (GetType() != other.GetType())
            {
                return false;
            }

            // With no members of its own, equality is exactly the base comparison of path, file
            // type and loop flag.
            return base.Equals(other as FileSettingsBase);
        }

        /// <summary>
        /// Equal settings of this type share the base hash, which keeps hashing consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();

        #endregion

        public override string ToString() => base.ToString();

        #region IDeepCloneable Implementation

        public override object DeepClone()
        {
            // Creates the instance here because the base DeepClone is abstract.
            return DeepClone(new FileSettingsLocalStorage());
        }

        protected FileSettingsLocalStorage DeepClone(FileSettingsLocalStorage obj)
        {
            if (obj == null)
            {
                return null;
            }

            // The base helper fills obj in place, and its return value is not needed because obj
            // is returned directly.
            base.DeepClone(obj);
            return obj;
        }
        #endregion IDeepCloneable Implementation

    }
}
