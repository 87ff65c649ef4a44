using ServiceStack;
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Describes an analog audio output connector. Volume details and output type count toward
    /// equality only under their flags.
    /// </summary>
    [Serializable, DataContract]
    public class AnalogAudioOutputInformation : OutputInformation, 
        IEquatable<AnalogAudioOutputInformation>, IDeepCloneable
    {
        #region Properties

        [DataMember]
        public int AudioSourcePortIndex { get; set; } = 0;

        /// <summary>
        /// AVSupport is declared on this type and defaults to audio only.
        /// </summary>
        [DataMember]
        public AVCombination AVSupport { get; set; } = AVCombination.Audio;

        [DataMember]
        public AudioSignalType AudioOutputType { get; set; } = AudioSignalType.Analog;

        [DataMember]
        public bool IsAudioMute { get; set; } = false;

        [DataMember]
        public int MinVolume { get; set; } = 0;

        [DataMember]
        public int MaxVolume { get; set; } = 0;

        /// <summary>
        /// Defaults to true, so the volume fields take part in equality unless this flag is
        /// cleared.
        /// </summary>
        [DataMember]
        public bool IsVolumeAdjustable { get; set; } = true;

        [DataMember(IsRequired = false)]
        public double MinVolumeInDb { get; set; } = 0.0;

        [DataMember(IsRequired = false)]
        public double MaxVolumeInDb { get; set; } = 0.0;

        [DataMember(IsRequired = false)]
        public double CurrentVolumeInDb { get; set; } = 0.0;

        #endregion


        #region Constructors/Initialization

        /// <summary>
        /// Outputs start disabled, whereas analog audio inputs start enabled.
        /// </summary>
        public AnalogAudioOutputInformation()
        {
            Type = ConnectorsType.AnalogAudio;
            IsEnabled = false;
        }

        #endregion


        #region IEquatable implementation

        public static bool operator ==(AnalogAudioOutputInformation left,
            AnalogAudioOutputInformation right)
        {
            if (ReferenceEquals(left, right)) { return true; }

            // If one is null but not both, return false.
            if (((object)left == null) || ((object)right == null)) { return false; }

            // Return true if the fields match:
            return left.Equals(right);
        }

        public static bool operator !=(AnalogAudioOutputInformation left,
            AnalogAudioOutputInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AnalogAudioOutputInformation);
        }

        public bool Equals(AnalogAudioOutputInformation other)
        {
            if (other is null) { return false; }

            // Optimization for a common success case.
            if (ReferenceEquals(this, other)) { return true; }

            // If run-time types are not exactly the same, return false.
            if (GetType() != other.GetType()) { return false; }

            // Identity fields are compared first. Every later step runs only while all earlier
            // fields matched.
            bool returnValue = PortIndex == other.PortIndex
                && IsEnabled == other.IsEnabled
                && Type == other.Type;

            if(returnValue)
            {
                // AudioSourcePortIndex is compared whether or not volume is adjustable. The mute
                // and volume block below applies only when IsVolumeAdjustable is set, with dB
                // values matching within 1e-05.
                returnValue = AVSupport == other.AVSupport
                    && IsVolumeAdjustable == other.IsVolumeAdjustable
                    && AudioSourcePortIndex == other.AudioSourcePortIndex;
            }

                    // Gain
                    if (returnValue && IsVolumeAdjustable)
                    {
                        // Though MaxGain and the Min and MaxGainInDb apply when IsGainAdjustable is
                        //   true, since the underlying values may still be populated with data
                        //   from the device as they hold data about real connectors, which may
                        //   change during runtime.
                        returnValue = IsAudioMute == other.IsAudioMute
                            && MinVolume == other.MinVolume 
                            && MaxVolume == other.MaxVolume
                            && Math.Abs(MinVolumeInDb - other.MinVolumeInDb) <= 1e-05
                            && Math.Abs(MaxVolumeInDb - other.MaxVolumeInDb) <= 1e-05
                            && Math.Abs(CurrentVolumeInDb - other.CurrentVolumeInDb) <= 1e-05;
                    }

                // Audio
                if(returnValue && AVSupport.HasFlag(AVCombination.Audio))
                {
                    // The output type matters only when AVSupport includes the Audio flag.
                    returnValue = AudioOutputType == other.AudioOutputType;
                }

                return returnValue;
        }

        public override int GetHashCode()
        {
            // Starts from the OutputInformation hash, then folds in this type's fields with the
            // same shift-and-add step.
            int hash = base.GetHashCode();
            hash = (hash << 2 | hash >> 30) + AVSupport.GetHashCode();
            hash = (hash << 2 | hash >> 30) + (AVSupport.HasFlag(AVCombination.Audio)
                    ? AudioOutputType.GetHashCode() : 0);

            // Gain
            hash = (hash << 2 | hash >> 30) + IsVolumeAdjustable.GetHashCode();
            // Hashed unconditionally, just as Equals always compares it.
            hash = (hash << 2 | hash >> 30) + AudioSourcePortIndex.GetHashCode();

            // Though MaxGain and the Min and MaxGainInDb apply when IsGainAdjustable is true,
            //   since the underlying values may still be populated with data from the device as they
            //   hold data about real connectors, which may change during runtime.
            if (IsVolumeAdjustable)
            {
                // Mute and integer volume fields are hashed only when volume is adjustable,
                // matching Equals. The dB values are compared within a tolerance in Equals, so
                // they are not hashed.
                hash = (hash << 2 | hash >> 30) + IsAudioMute.GetHashCode();
                hash = (hash << 2 | hash >> 30) + MinVolume.GetHashCode();
                hash = (hash << 2 | hash >> 30) + MaxVolume.GetHashCode();
            }

            

            return hash;
        }
        #endregion


        #region IDeepCloneable implementation

        public override object DeepClone()
        {
            return DeepClone(new AnalogAudioOutputInformation());
        }

        public AnalogAudioOutputInformation DeepClone(AnalogAudioOutputInformation obj)
        {
            // A null target returns null instead of throwing.
            if (obj == null) { return null; }

            // The base fields are copied first, then this type's own fields.
            base.DeepClone((OutputInformation)obj);
            obj.AVSupport = AVSupport;
            obj.AudioOutputType = AudioOutputType;
            obj.IsVolumeAdjustable = IsVolumeAdjustable;
            obj.IsAudioMute = IsAudioMute;
            obj.MinVolume = MinVolume;
            obj.MaxVolume = MaxVolume;
            obj.MinVolumeInDb = MinVolumeInDb;
            obj.MaxVolumeInDb = MaxVolumeInDb;
            obj.CurrentVolumeInDb = CurrentVolumeInDb;
            obj.AudioSourcePortIndex = AudioSourcePortIndex;

            return obj;
        }
        #endregion 
    }
}
