/*
 * A pipeline module that captures audio from a microphone port and passes it on through its Outs
 * list. It builds on ModuleBase, so identity is the module ID plus MicrophoneCaptureSettings, and
 * it adds the port index to equality, hashing, text and cloning. The Outs list appears in the text
 * but not in equality or hashing. The protected clone overload does not copy it, so a clone keeps
 * the empty list from the constructor. CanConnect decides which module types may follow it.
 */
using static System.String;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class MicrophoneCapture : ModuleBase<MicrophoneCaptureSettings>, IOutModules, IEquatable<MicrophoneCapture>
    {
        public MicrophoneCapture() : base()
        {
            Outs = new List<IModule>();
        }

        [DataMember]
        public int PortIndex { get; set; }

        [DataMember]
        public List<IModule> Outs { get; set; }

        public static bool operator ==(MicrophoneCapture left, MicrophoneCapture right)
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

        public static bool operator !=(MicrophoneCapture left, MicrophoneCapture right)
        {
            return !(left == right);
        }
        
        public override bool Equals(object obj)
        {
            return Equals(obj as MicrophoneCapture);
        }
        
        /// <summary>
        /// Overrides the IModule comparison from ModuleBase so that comparisons through the
        /// interface also check PortIndex; the type check rejects other module types before the
        /// cast.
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

            return Equals(other as MicrophoneCapture);
        }

        public bool Equals(MicrophoneCapture other)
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

            // This call resolves to ModuleBase's typed overload, which compares module ID and
            // settings.
            return base.Equals(other) && PortIndex == other.PortIndex;
        }

        public override int GetHashCode()
        {
            int hashcode = base.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + PortIndex.GetHashCode();

            return hashcode;
        }

        public override string ToString()
        {
            // For a new capture on port 2, the text ends with ", Port index = 2, 0 Outputs: []".
            return base.ToString() + $", Port index = {PortIndex}, {Outs?.Count ?? 0} Outputs: {FormatIDsFromModuleCollection(Outs)}";
        }

        public override Object DeepClone()
        {
            return DeepClone(new MicrophoneCapture());
        }

        /// <summary>
        /// Only the Out endpoint accepts anything, and only the two exact audio types listed;
        /// because the test is type equality, subclasses of those types do not match, and every
        /// other endpoint returns false.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.Out:
                    return (moduleType == typeof(AudioProcessorSource)|| moduleType == typeof(AnalogAudioOutput));
            }

            return false;
        }

        protected MicrophoneCapture DeepClone(MicrophoneCapture obj)
        {
            // Fills the base ID and settings first, then the port, and returns the same target
            // instance, or null for a null target.
            if (obj is null) return null;
            base.DeepClone(obj);
            obj.PortIndex = PortIndex;
            return obj;
        }
    }
}
