/*
 * A placeholder module that carries only a module ID and a type name through serialization. Its
 * CanConnect and DeepClone throw NotImplementedException, and it equals another marker only when
 * the IDs match.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class ModuleMarker : IModule
    {
        /// <summary>
        /// Shared message for the throwing members, telling callers to swap in the real module with
        /// the same ID.
        /// </summary>
        private const string NotImplementedMessage = "ModuleMarker isn't intended to be used outside the serialization process. Replace with the actual module with the same ModuleID before use.";

        [DataMember]
        public Guid ModuleID { get; set; }

        [DataMember]
        public string ModuleType { get; set; }

        public bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            throw new NotImplementedException(NotImplementedMessage);
        }

        public Object DeepClone()
        {
            throw new NotImplementedException(NotImplementedMessage);
        }

        public bool Equals(IModule other)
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

            // ModuleType is not compared, so two markers with the same ID are equal whatever type
            // name they carry.
            return ModuleID == other.ModuleID;
        }
    }
}
