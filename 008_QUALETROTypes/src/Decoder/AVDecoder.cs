/*
 * Defines a pipeline node that holds DecoderSettings through ModuleBase, one upstream module in In
 * and any number of downstream modules in Outs. CanConnect sets which module types may sit on each
 * side. File readers, network receivers, the scheduler and the playlist can feed it, and video,
 * audio and ancillary outputs can take from it. Equality, hashing and cloning use only the
 * ModuleBase part. ToString appends the wiring to the base text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class AVDecoder : ModuleBase<DecoderSettings>,
                          IInModule, IOutModules,
                          IEquatable<AVDecoder>
    {
        public AVDecoder() : base()
        {
            // Outs starts as an empty list. DataContractSerializer does not run constructors, so
            // after deserialization Outs can still be null, which is why ToString guards it.
            Outs = new List<IModule>();
        }

        #region Properties

        [DataMember]
        public IModule In { get; set; }

        [DataMember]
        public List<IModule> Outs { get; set; }

        #endregion Properties

        #region Equality
        /// <summary>
        /// Two references to one object, or two nulls, are equal. Exactly one null is unequal.
        /// Otherwise the typed Equals decides.
        /// </summary>
        public static bool operator ==(AVDecoder left, AVDecoder right)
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

        public static bool operator !=(AVDecoder left, AVDecoder right) => !(left == right);

        public override bool Equals(object obj) => Equals(obj as AVDecoder);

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

            // The exact runtime type must match, so an instance of a subclass never equals a plain
            // AVDecoder, even when their base state agrees.
            if (GetType() != other.GetType())
            {
                return false;
            }

            return Equals(other as AVDecoder);
        }

        public bool Equals(AVDecoder other)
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

            // Only the ModuleBase part is compared. In and Outs are left out, so two decoders
            // wired differently can still be equal, and GetHashCode uses the base hash to stay
            // consistent with that.
            return base.Equals(other as ModuleBase<DecoderSettings>);
        }

        public override int GetHashCode() => base.GetHashCode();

        #endregion
        #region ToString

        public override string ToString()
        {
            // If In's ModuleID prints as 7 and Outs holds two modules, the text added is ", Input
            // = 7, 2 Outputs: " followed by the result of FormatIDsFromModuleCollection. A null In
            // prints "None" and a null Outs prints "0".
            return base.ToString()
                + string.Format(CultureInfo.InvariantCulture,
                    ", Input = {0}, {1} Outputs: {2}",
                    In?.ModuleID.ToString() ?? "None",
                    Outs?.Count.ToString() ?? "0",
                    FormatIDsFromModuleCollection(Outs));
        }
        #endregion ToString

        #region IDeepCloneable Implementation
        public override object DeepClone()
        {
            // A fresh AVDecoder is handed to the base helper to be filled in. This override copies
            // neither In nor Outs itself.
            return DeepClone(new AVDecoder() as ModuleBase<DecoderSettings>);
        }

        #endregion IDeepCloneable Implementation

        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    // Types are compared exactly, so only these closed generic types pass.
                    // Subclasses fail, and so do FileReader or NetReceiver built with other
                    // settings types.
                    return moduleType == typeof(StreamScheduler)
                        || moduleType == typeof(PlayList)
                        || moduleType == typeof(FileReader<FileSettingsLocalStorage>)
                        || moduleType == typeof(FileReader<FileSettingsUSB>)
                        || moduleType == typeof(FileReader<FileSettingsSMB>)
                        || moduleType == typeof(NetReceiver<NetReceiverSettingsRTSP>)
                        || moduleType == typeof(NetReceiver<NetReceiverSettingsSRT>)
                        || moduleType == typeof(NetReceiver<NetReceiverSettingsRTP>)
                        || moduleType == typeof(NetReceiver<NetReceiverSettingsMP2TS>)
                        || moduleType == typeof(NetReceiver<NetReceiverSettingsTalkback>);
                case ModuleEndpoint.Out:
                    return moduleType == typeof(VideoSource)
                        || moduleType == typeof(AudioSource)
                        || moduleType == typeof(LocalAncillaryOut);
            }
            return false;
        }
    }
}
