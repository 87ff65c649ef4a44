/*
 * Describes an analog audio output module at one port with a single upstream module. Equality adds
 * the port index to the ModuleBase comparison and requires the exact runtime type, while the hash
 * uses only the port index. DeepClone fills a new instance through the base clone and then copies
 * the port index. CanConnect accepts a link only on the input side, and only from four listed
 * capture or source types.
 */
using ServiceStack;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class AnalogAudioOutput : ModuleBase<AnalogAudioOutputSettings>, IInModule
    {
        #region Properties

        [DataMember]
        public int PortIndex { get; set; }
        /// <summary>
        /// The single upstream module; ToString prints its ModuleID, or "none" when it is unset.
        /// </summary>
        [DataMember]
        public IModule In { get; set; }

        #endregion


        #region Constructors/Initialization

        public AnalogAudioOutput()
        {
        }
        #endregion


        #region Equality members

        public static bool operator ==(AnalogAudioOutput left, AnalogAudioOutput right)
        {
            // Equal references, including two nulls, are equal; the object casts below keep the
            // null test from calling this operator again.
            if (ReferenceEquals(left, right)) { return true; }

            // If one is null but not both, return false.
            if (((object)left == null) || ((object)right == null)) { return false; }

            // Return true if the fields match:
            return left.Equals(right);
        }

        public static bool operator !=(AnalogAudioOutput left, AnalogAudioOutput right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AnalogAudioOutput);
        }

        public override bool Equals(IModule other)
        {
            if (other == null) { return false; }

            // Optimization for a common success case.
            if (ReferenceEquals(this, other)) { return true; }

            // If run-time types are not exactly the same, return false.
            if (GetType() != other.GetType()) { return false; }

            // The exact type was checked above, so this cast does not produce null.
            return Equals(other as AnalogAudioOutput);
        }

        public bool Equals(AnalogAudioOutput other)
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
            // Equal outputs always share a port index, so hashing only the port index stays
            // consistent with Equals.
            return PortIndex.GetHashCode();
        }
        #endregion


        #region Common methods

        public override string ToString()
        {
            // With PortIndex 3 and no input, this appends ", Port index = 3, Input: none" to the
            // base text.
            return base.ToString() + string.Format(CultureInfo.InvariantCulture,
                ", Port index = {0}, Input: {1}", PortIndex, In?.ModuleID.ToString() ?? "none");
        }
        #endregion


        #region IDeepCloneable implementation

        public override object DeepClone()
        {
            return DeepClone(new AnalogAudioOutput());
        }

        protected AnalogAudioOutput DeepClone(AnalogAudioOutput obj)
        {
            if (obj == null) { return null; }

            base.DeepClone(obj);
            obj.PortIndex = PortIndex;
            
            return obj;
        }
        #endregion


        #region Private/Helpers

        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            // Only In may connect, and only from these exact types, since a typeof comparison does
            // not match subclasses; Out and any other endpoint value return false.
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(AudioCapture)
                            || moduleType == typeof(AnalogAudioCapture)
                            || moduleType == typeof(MicrophoneCapture)
                            || moduleType == typeof(Decoder.AudioSource);
                case ModuleEndpoint.Out:
                    return false;
            }

            return false;
        }
        #endregion
    }
}
