/*
 * Defines a pipeline node with AudioSourceSettings held through ModuleBase, a single upstream link
 * and a single downstream link. CanConnect allows only an AVDecoder upstream and a local or analog
 * audio output downstream. Equality and hashing compare only the ModuleBase part. Cloning creates
 * a new instance and lets the base helper fill it.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class AudioSource : ModuleBase<AudioSourceSettings>,
                          IInModule, IOutModule,
                          IEquatable<AudioSource>
    {
        public AudioSource() : base() { }

        #region Properties

        [DataMember]
        public IModule In { get; set; }

        [DataMember]
        public IModule Out { get; set; }

        #endregion Properties

        #region Equality
        public static bool operator ==(AudioSource left, AudioSource right)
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

        public static bool operator !=(AudioSource left, AudioSource right) => !(left == right);

        public override bool Equals(object obj) => Equals(obj as AudioSource);

        /// <summary>
        /// An IModule of a different runtime type is rejected before the cast, so the typed Equals
        /// only ever sees an exact AudioSource.
        /// </summary>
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

            return Equals(other as AudioSource);
        }

        public bool Equals(AudioSource other)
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

            // In and Out are not compared, so sources linked to different modules but with equal
            // base state are equal. This matches GetHashCode, which returns the base hash.
            return base.Equals(other as ModuleBase<AudioSourceSettings>);
        }

        public override int GetHashCode() => base.GetHashCode();

        #endregion
        #region ToString

        public override string ToString()
        {
            // Each missing link prints as "None". With In's ID printing as 3 and no Out, the text
            // added is ", Input = 3, Output = None".
            return base.ToString()
                + string.Format(CultureInfo.InvariantCulture,
                    ", Input = {0}, Output = {1}",
                    In?.ModuleID.ToString() ?? "None",
                    Out?.ModuleID.ToString() ?? "None");
        }
        #endregion ToString

        #region IDeepCloneable Implementation
        public override object DeepClone()
        {
            // The links are not copied here. The clone only gets whatever the base helper copies
            // onto the new instance.
            return DeepClone(new AudioSource() as ModuleBase<AudioSourceSettings>);
        }
        #endregion IDeepCloneable Implementation

        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(AVDecoder);
                case ModuleEndpoint.Out:
                    // The exact type is checked, so an instance of a subclass of either output
                    // type is refused.
                    return moduleType == typeof(LocalAudioOut) || moduleType == typeof(AnalogAudioOutput);
            }
            return false;
        }
    }
}
