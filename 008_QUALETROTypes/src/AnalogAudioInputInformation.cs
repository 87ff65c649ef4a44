/*
 * Describes an analog audio input connector: its signal type, supported sampling formats, mute
 * state and gain range, on top of the base input fields. Equals compares fields in stages. Each
 * stage runs only while the earlier stages matched, and only when AVSupport, signal presence or
 * IsGainAdjustable make the field relevant. GetHashCode mixes a subset of these fields under
 * similar conditions. DeepClone copies every field into a new instance and gives the clone its own
 * copy of the formats array.
 */
using ServiceStack;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable, DataContract]
    public class AnalogAudioInputInformation : InputInformation, IEquatable<AnalogAudioInputInformation>
    {
        #region Properties

        [DataMember(IsRequired = false)]
        public AudioSignalType AudioInputType { get; set; } = AudioSignalType.Analog;

        /// <summary>
        /// Starts as an empty array rather than null; Equals treats null and empty as different,
        /// while the hash treats null like an empty array.
        /// </summary>
        [DataMember(IsRequired = false)]
        public AudioSamplingFormat[] SupportedAudioSamplingFormats { get; set; } =
            new AudioSamplingFormat[0];

        [DataMember]
        public bool IsAudioMute { get; set; } = false;

        [DataMember]
        public bool IsAudioSignalCompatible { get; set; } = false;

        [DataMember(IsRequired = false)]
        public bool IsGainAdjustable { get; set; } = false;

        /// <summary>
        /// Equals reads this and the other gain fields below only when the connector supports audio
        /// and IsGainAdjustable is true.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int MinGain { get; set; } = 0;

        [DataMember(IsRequired = false)]
        public int MaxGain { get; set; } = 0;

        [DataMember(IsRequired = false)]
        public double MinGainInDb { get; set; } = 0.0;

        [DataMember(IsRequired = false)]
        public double MaxGainInDb { get; set; } = 0.0;

        [DataMember(IsRequired = false)]
        public double CurrentGainInDb { get; set; } = 0.0;

        #endregion


        #region Constructors/Initialization

        public AnalogAudioInputInformation()
        {
            // These are base InputInformation members, set so that a default instance describes an
            // enabled audio-only connector with a signal present.
            Type = ConnectorsType.AnalogAudio;
            AVSupport = AVCombination.Audio;
            IsVideoSignalPresent = false;
            IsAudioSignalPresent = true;
            IsEnabled = true;
        }

        #endregion


        #region equality members

        /// <summary>
        /// DeepClone copies this, but neither Equals nor GetHashCode reads it, so two inputs that
        /// differ only here compare equal.
        /// </summary>
        [DataMember]
        public AudioParameters AudioParameters { get; set; }

        public static bool operator ==(AnalogAudioInputInformation left,
            AnalogAudioInputInformation right)
        {
            if (ReferenceEquals(left, right)) { return true; }

            // If one is null but not both, return false.
            if (((object)left == null) || ((object)right == null)) { return false; }

            // Return true if the fields match:
            return left.Equals(right);
        }

        public static bool operator !=(AnalogAudioInputInformation left,
            AnalogAudioInputInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AnalogAudioInputInformation);
        }

        public bool Equals(AnalogAudioInputInformation other)
        {
            if (other is null) { return false; }

            // Optimization for a common success case.
            if (ReferenceEquals(this, other)) { return true; }

            // If run-time types are not exactly the same, return false.
            if (GetType() != other.GetType()) { return false; }

            // Return true if the fields match:
            bool returnValue = PortIndex == other.PortIndex
                && Type == other.Type
                && AVSupport == other.AVSupport
                && IsEnabled == other.IsEnabled;

            // Video Support
            if (returnValue && AVSupport.HasFlag(AVCombination.Video))
            {
                // AVSupport has already matched at this point, so testing only this instance's
                // flags covers both sides.
                returnValue = IsVideoSignalPresent == other.IsVideoSignalPresent;
            }

            // Audio Support
            if (returnValue && AVSupport.HasFlag(AVCombination.Audio))
            {
                returnValue = IsAudioSignalPresent == other.IsAudioSignalPresent
                                            && AudioInputType == other.AudioInputType;

                // Signal compatibility is compared only when a signal is present.
                if (returnValue && IsAudioSignalPresent)
                {
                    // IsAudioSignalPresent has already matched, so both sides have a signal
                    // whenever compatibility is compared.
                    returnValue = IsAudioSignalCompatible == other.IsAudioSignalCompatible;
                }

                // SupportedAudioSamplingFormats
                if (returnValue && IsAudioSignalPresent)
                {
                    // Formats are compared element by element in order, so the same formats listed
                    // in a different order are unequal; if either array is null, both must be null
                    // to match.
                    if (SupportedAudioSamplingFormats != null
                        && other.SupportedAudioSamplingFormats != null)
                    {
                        returnValue = SupportedAudioSamplingFormats.SequenceEqual(
                            other.SupportedAudioSamplingFormats);
                    }
                    else
                    {
                        returnValue = SupportedAudioSamplingFormats == null
                                        && other.SupportedAudioSamplingFormats == null;
                    }
                }

                // Gain
                if (returnValue) { returnValue = IsGainAdjustable == other.IsGainAdjustable; }

                // Though MinGain, MasGain etc only applies when IsGainAdjustable is true, since
                //     the underlying values may still be populated with data from the device
                //     as they hold data about real connectors, which may change during runtime.
                if (returnValue && IsGainAdjustable)
                {
                    // Mute state is compared only here, so inputs with different mute states are
                    // equal when gain is not adjustable. The dB values use a 1e-05 tolerance:
                    // 3.000004 and 3.000010 differ by 6e-06 and match, while 3.0 and 3.0001 do
                    // not.
                    returnValue = IsAudioMute == other.IsAudioMute
                        && MinGain == other.MinGain && MaxGain == other.MaxGain
                        && Math.Abs(MinGainInDb - other.MinGainInDb) <= 1e-05
                        && Math.Abs(MaxGainInDb - other.MaxGainInDb) <= 1e-05
                        && Math.Abs(CurrentGainInDb - other.CurrentGainInDb) <= 1e-05;
                }
            }

            return returnValue;
        }

        public override int GetHashCode()
        {
            // Each step shifts the running hash left by two, ORs in the same value shifted right
            // by 30, and then adds the next field's hash; a port index of 1, for example, becomes
            // 4 before the AVSupport hash is added.
            int hash = PortIndex.GetHashCode();
            hash = (hash << 2 | hash >> 30) + AVSupport.GetHashCode();
            hash = (hash << 2 | hash >> 30) + Type.GetHashCode();
            hash = (hash << 2 | hash >> 30) + IsEnabled.GetHashCode();
            hash = (hash << 2 | hash >> 30) + IsVideoSignalPresent.GetHashCode();
            hash = (hash << 2 | hash >> 30) + IsAudioSignalPresent.GetHashCode();


            int inputMode = 0;
            int audioInputType = 0;
            int sampleFormatsHash = 0;

            // AnalogAudioInputType
            if (AVSupport.HasFlag(AVCombination.Audio) && IsAudioSignalPresent)
            {
                // The signal type and the formats enter the hash only when audio is supported and
                // a signal is present, the same condition under which Equals compares the formats.
                audioInputType = AudioInputType.GetHashCode();

                // SupportedAudioSamplingFormats
                foreach (AudioSamplingFormat audioSamplingFormat in SupportedAudioSamplingFormats
                    ?? new AudioSamplingFormat[0])
                {
                    // Formats are mixed in order, matching the ordered SequenceEqual in Equals; a
                    // null array adds nothing.
                    sampleFormatsHash = (sampleFormatsHash << 2 | sampleFormatsHash >> 30)
                        + audioSamplingFormat.GetHashCode();
                }
            }

            // Compatibility is hashed only under the audio-and-signal condition that also guards
            // it in Equals.
            hash = (hash << 2 | hash >> 30) + (AVSupport.HasFlag(AVCombination.Audio)
                                        && IsAudioSignalPresent
                                    ? IsAudioSignalCompatible.GetHashCode()
                                    : 0);

            hash = (hash << 2 | hash >> 30) + inputMode;
            hash = (hash << 2 | hash >> 30) + audioInputType;
            hash = (hash << 2 | hash >> 30) + sampleFormatsHash;

            // Gain
            hash = (hash << 2 | hash >> 30) + IsGainAdjustable.GetHashCode();

            // Though MinGain, MasGain etc applies when IsGainAdjustable is true, since the
            //     underlying values may still be populated with data from the device as they hold
            //     data about real connectors, which may change during runtime.
            if (IsGainAdjustable)
            {
                // Mute and integer gain fields are hashed only when gain is adjustable, following
                // the same condition as Equals. The dB values are compared within a tolerance in
                // Equals, so they are not hashed.
                hash = (hash << 2 | hash >> 30) + IsAudioMute.GetHashCode();
                hash = (hash << 2 | hash >> 30) + MinGain.GetHashCode();
                hash = (hash << 2 | hash >> 30) + MaxGain.GetHashCode();
            }

            return hash;
        }

        #endregion


        #region IDeepCloneable implementation

        public override object DeepClone()
        {
            return DeepClone(new AnalogAudioInputInformation());
        }

        public AnalogAudioInputInformation DeepClone(AnalogAudioInputInformation obj)
        {
            // obj must be a non-null instance; the parameterless DeepClone always passes a new
            // one.
            obj.PortIndex = PortIndex;
            obj.Type = Type;
            obj.IsEnabled = IsEnabled;

            obj.AVSupport = AVSupport;

            obj.IsVideoSignalPresent = IsVideoSignalPresent;

            obj.AudioInputType = AudioInputType;
            obj.IsAudioSignalPresent = IsAudioSignalPresent;
            obj.IsAudioSignalCompatible = IsAudioSignalCompatible;

            // AudioParameters is cloned through its own DeepClone; a null value stays null.
            obj.AudioParameters = AudioParameters?.DeepClone() as AudioParameters;

            // The clone gets a new array of the same length, so changing one instance's formats
            // does not affect the other; a null source becomes an empty array.
            obj.SupportedAudioSamplingFormats = new AudioSamplingFormat[
                SupportedAudioSamplingFormats?.Length ?? 0];
            SupportedAudioSamplingFormats?.CopyTo(obj.SupportedAudioSamplingFormats, 0);

            obj.IsGainAdjustable = IsGainAdjustable;

            obj.IsAudioMute = IsAudioMute;
            obj.MinGain = MinGain;
            obj.MaxGain = MaxGain;
            // The dB values are copied exactly, even though Equals tolerates small differences.
            obj.MinGainInDb = MinGainInDb;
            obj.MaxGainInDb = MaxGainInDb;
            obj.CurrentGainInDb = CurrentGainInDb;

            return obj;
        }
        #endregion
    }
}
