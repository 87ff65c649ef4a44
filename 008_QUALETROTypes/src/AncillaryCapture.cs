/*
 * Describes an ancillary data capture module at one port that feeds a list of downstream modules.
 * Equality adds the port index to the ModuleBase comparison and requires the exact runtime type,
 * with a hash taken from the port index alone. DeepClone fills a new instance through the base
 * clone and copies the port index. CanConnect allows only outgoing links to an AVProcessor.
 */
using ServiceStack;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class AncillaryCapture : ModuleBase<AncillaryCaptureSettings>, IOutModules
    {
        #region Constructors

        public AncillaryCapture()
        {
            // An empty list from the start lets outputs be added without a null check.
            Outs = new List<IModule>();
        }

        #endregion


        #region Properties

        [DataMember]
        public int PortIndex { get; set; }
        [DataMember]
        public List<IModule> Outs { get; set; }

        #endregion


        #region Equality members

        public static bool operator ==(AncillaryCapture left, AncillaryCapture right)
        {
            // Same reference, including both null, is equal; the object casts below keep the null
            // test from calling this operator again.
            if (ReferenceEquals(left, right)) { return true; }

            // If one is null but not both, return false.
            if (((object)left == null) || ((object)right == null)) { return false; }

            // Return true if the fields match:
            return left.Equals(right);
        }

        public static bool operator !=(AncillaryCapture left, AncillaryCapture right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AncillaryCapture);
        }

        public override bool Equals(IModule other)
        {
            if (other == null) { return false; }

            // Optimization for a common success case.
            if (ReferenceEquals(this, other)) { return true; }

            // If run-time types are not exactly the same, return false.
            if (GetType() != other.GetType()) { return false; }

            // This cast cannot fail after the type check; the field comparison happens in the
            // typed overload.
            return Equals(other as AncillaryCapture);
        }

        public bool Equals(AncillaryCapture other)
        {
            if (other is null) { return false; }

            // Optimization for a common success case.
            if (ReferenceEquals(this, other)) { return true; }

            // If run-time types are not exactly the same, return false.
            if (GetType() != other.GetType()) { return false; }

            return base.Equals(other) && PortIndex == other.PortIndex;
        }

        public override int GetHashCode()
        {
            // Only the port index is hashed, which stays consistent because Equals requires equal
            // port indexes.
            return PortIndex.GetHashCode();
        }
        #endregion


        #region Common methods

        public override string ToString()
        {
            // A null Outs is shown as 0 outputs; invariant culture fixes how the numbers print.
            return base.ToString() + string.Format(CultureInfo.InvariantCulture,
                ", Port index = {0}, {1} Outputs: {2}", PortIndex, Outs?.Count ?? 0,
                FormatIDsFromModuleCollection(Outs));
        }
        #endregion


        #region IDeepCloneable implementation

        public override object DeepClone()
        {
            return DeepClone(new AncillaryCapture());
        }

        protected AncillaryCapture DeepClone(AncillaryCapture obj)
        {
            // A null target returns null; otherwise obj is filled and returned.
            if (obj == null) { return null; }

            base.DeepClone(obj);
            obj.PortIndex = PortIndex;
            
            return obj;
        }
        #endregion


        #region Private/Helpers

        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            // Nothing may feed this capture, and its output accepts exactly AVProcessor, not
            // subclasses of it.
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return false;
                case ModuleEndpoint.Out:
                    return (moduleType == typeof(AVProcessor));
            }

            return false;
        }
        #endregion
    }
}
