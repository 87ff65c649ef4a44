/*
 * Defines a generic source node that reads a file described by a FileSettingsBase subtype. It has
 * a single downstream link, which CanConnect allows only to an AVDecoder, and an optional friendly
 * name. Uri turns the configured path into a file URI. Equality, hashing and cloning combine the
 * ModuleBase part with FriendlyName. The clone runs the base helper first, then copies the name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class FileReader<TMediaSettings> : ModuleBase<TMediaSettings>,
        IOutModule, IEquatable<FileReader<TMediaSettings>>,
        IStreamContent
 where TMediaSettings : FileSettingsBase, new()
    {
        public FileReader() : base() { }

        #region Properties

        [DataMember]
        public IModule Out { get; set; }

        [DataMember]
        public string FriendlyName { get; set; }

        #endregion Properties

        public Uri Uri => new Uri("file:///" + Settings.FilePath);

        #region Equality

        public static bool operator ==(FileReader<TMediaSettings> left, FileReader<TMediaSettings> right)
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

        public static bool operator !=(FileReader<TMediaSettings> left, FileReader<TMediaSettings> right) => !(left == right);

        public override bool Equals(object obj) => Equals(obj as FileReader<TMediaSettings>);

        public override bool Equals(IModule other)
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

            return Equals(other as FileReader<TMediaSettings>);
        }

        public bool Equals(FileReader<TMediaSettings> other)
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

            // FriendlyName is compared by exact ordinal match, so null and "" are unequal. The
            // hash maps both to 0, which stays consistent because equal objects still hash alike.
            return base.Equals(other as ModuleBase<TMediaSettings>)
                && FriendlyName == other.FriendlyName;
        }

        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            // The base hash is rotated left by 2 bits before the name's hash is added. A null or
            // blank name adds 0, so such a reader hashes as its rotated base hash.
            hash = ((hash << 2) | (hash >> (32 - 2))) + (string.IsNullOrWhiteSpace(FriendlyName) ? 0 : FriendlyName.GetHashCode());
            return hash;
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            return base.ToString()
                + string.Format(CultureInfo.InvariantCulture,
                    ", FileReader Name : {0}, Output : {1}",
                    string.IsNullOrWhiteSpace(FriendlyName) ? "None" : FriendlyName,
                    Out?.ModuleID.ToString() ?? "None");
        }
        #endregion ToString

        #region IDeepCloneable Implementation

        public override object DeepClone()
        {
            return DeepClone(new FileReader<TMediaSettings>());
        }

        #endregion IDeepCloneable Implementation

        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.Out:
                    return moduleType == typeof(AVDecoder);
                case ModuleEndpoint.In:
                // FileReader takes no input, so the In endpoint and any other value fall through
                // to false.
                default:
                    break;
            }
            return false;
        }

        protected FileReader<TMediaSettings> DeepClone(FileReader<TMediaSettings> obj)
        {
            if (obj == null)
            {
                return null;
            }

            // The base helper's return value is not used. obj itself is returned after
            // FriendlyName is copied; Out is not copied here.
            base.DeepClone(obj);
            obj.FriendlyName = FriendlyName;
            return obj;
        }
    }
}
