/*
 * Shared base for pipeline modules that each own a settings object of type TSettings. Each module
 * gets a fresh random ID and default settings when it is built. Equality requires the same runtime
 * type, the same ID and equal settings, and the hash mixes the ID with the settings hash. Derived
 * modules add their own fields by calling the base Equals, GetHashCode, ToString and protected
 * DeepClone, and they supply CanConnect and the public DeepClone. The static ID formatter renders
 * lists of connected modules for their text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public abstract class ModuleBase<TSettings> : IModule, IEquatable<ModuleBase<TSettings>>
        where TSettings : class, IDeepCloneable, new()
    {
        public ModuleBase()
        {
            // The protected DeepClone overwrites this ID with the source's, so a random ID
            // survives only on modules built from scratch.
            ModuleID = Guid.NewGuid();
            Settings = new TSettings();
        }

        [DataMember]
        public Guid ModuleID { get; set; }

        [DataMember]
        public TSettings Settings {  get; set; }

        public static bool operator ==(ModuleBase<TSettings> left, ModuleBase<TSettings> right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(ModuleBase<TSettings> left, ModuleBase<TSettings> right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ModuleBase<TSettings>);
        }

        /// <summary>
        /// Entry point for comparisons through IModule. It is virtual so derived modules can add
        /// their own fields, and after the type check it hands off to the typed overload.
        /// </summary>
        public virtual bool Equals(IModule other)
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

            return Equals(other as ModuleBase<TSettings>);
        }

        public bool Equals(ModuleBase<TSettings> other)
        {
            if (ReferenceEquals(other, null))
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

            // The settings type's own Equals decides whether the two settings objects match.
            return ModuleID == other.ModuleID &&
                Settings.Equals(other.Settings);
        }

        public override int GetHashCode()
        {
            int hashcode = ModuleID.GetHashCode();

            // A null Settings adds 0 to the hash.
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + (Settings?.GetHashCode() ?? 0);

            return hashcode;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,"ID = {0}, Settings = [{1}]", ModuleID, Settings?.ToString() ?? "Missing!");
        }
        
        public abstract Object DeepClone();
        
        public abstract bool CanConnect(ModuleEndpoint endPoint, Type moduleType);
        
        /// <summary>
        /// Two modules give "[id1, id2]", and a null or empty collection gives "[]". The first
        /// module replaces the empty string with "[", so no separator appears before it.
        /// </summary>
        protected static string FormatIDsFromModuleCollection(IEnumerable<IModule> collection)
        {
            string output = String.Empty;
            if (null != collection)
            {
                foreach (var module in collection)
                {
                    if (output.Length != 0)
                    {
                        output += ", ";
                    }
                    else
                    {
                        output = "[";
                    }
                    output += module.ModuleID.ToString();
                }

                if (output.Length > 0)
                {
                    output += "]";
                }
                else
                {
                    output = "[]";
                }
            }
            else
            {
                output = "[]";
            }

            return output;
        }

        /// <summary>
        /// The clone keeps the same ModuleID, so it equals its source when the settings also match;
        /// the settings are deep cloned, and a null Settings stays null.
        /// </summary>
        protected ModuleBase<TSettings> DeepClone(ModuleBase<TSettings> obj)
        {
            if (obj is null) return null;
            obj.ModuleID = this.ModuleID;
            obj.Settings = Settings?.DeepClone() as TSettings;
            return obj;
        }
    }
}
