/*
 * Describes one SDI output connector as a data contract and gives it value semantics. The ==/!=
 * operators route through Equals, GetHashCode mixes the same fields, and DeepClone copies them
 * into a fresh instance. Audio and video settings only count when AVSupport carries the matching
 * flag: Equals skips them otherwise, and GetHashCode feeds zero in their place so that ignored
 * fields don't move the hash. Cloning fills a target in two stages, the base-class part first and
 * then the SDI fields, with nested parameter objects cloned rather than shared.
 */
using ServiceStack;
using ServiceStack.DataAnnotations;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class SdiOutputInformation : OutputInformation, IEquatable<SdiOutputInformation>, IDeepCloneable
    {
        [DataMember]
        public AVCombination AVSupport { get; set; } = AVCombination.AudioAndVideo;

        [DataMember]
        public AudioSignalType AudioOutputType { get; set; } = AudioSignalType.Digital;

        [DataMember]
        public bool IsVolumeAdjustable { get; set; } = false;

        /// <summary>
        /// A new instance gets the SDI connector type and starts enabled. InputStreamGUID is given
        /// the string form of Guid.Empty, so it is non-null before a real input stream is assigned.
        /// </summary>
        public SdiOutputInformation()
        {
            Type = ConnectorsType.Sdi;
            AVSupport = AVCombination.AudioAndVideo;
            IsEnabled = true;
            InputStreamGUID = Guid.Empty.ToString();
        }

        /// <summary>
        /// Sets the output to display a video signal
        /// </summary>
        [DataMember]
        public VideoParameters VideoParameters { get; set; }

        /// <summary>
        /// Sets the output an audio signal 
        /// </summary>
        [DataMember]
        public AudioParameters AudioParameters { get; set; }

        /// <summary>
        /// The output settings.
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Output settings", IsRequired = true)]
        public Decoder.LocalVideoOutSettings OutputSettings { get; set; }

        /// <summary>
        /// Gets or sets the input stream unique identifier (GUID).
        /// The input stream module ID unique identifier (GUID). This is used to select the input stream(s) for the output.
        /// </summary>
        /// <value>The input stream unique identifier (GUID).</value>
        [DataMember]
        [ApiMember(Description = "Input stream module ID, used to select the input stream for the output", IsRequired = true)]
        public string InputStreamGUID { get; set; }

        /// <summary>
        /// Gets or sets the net receiver unique identifier (GUID).
        /// The Network Receiver module unique identifier (GUID).
        /// </summary>
        /// <value>The net receiver unique identifier.</value>
        [DataMember]
        [ApiMember(Description = "Module ID of the network receiver module used for getting the statistics")]
        public string NetReceiverModuleID { get; set; }

        /// <summary>
        /// The reference check comes first, so two nulls count as equal and no call is made on
        /// null. If only one side is null the result is false; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(SdiOutputInformation left, SdiOutputInformation right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(SdiOutputInformation left, SdiOutputInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SdiOutputInformation);
        }

        /// <summary>
        /// Compares in stages and stops at the first mismatch. It checks the base identity fields
        /// and the two module IDs, then AVSupport and the volume flag, then the audio and video
        /// parts as the flags allow, and OutputSettings last. The exact-type check means an
        /// instance of a subclass never equals a plain SdiOutputInformation.
        /// </summary>
        public bool Equals([AllowNull] SdiOutputInformation other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            bool equals = base.PortIndex == other.PortIndex && base.IsEnabled == other.IsEnabled &&
                base.Type == other.Type && InputStreamGUID == other.InputStreamGUID && NetReceiverModuleID == other.NetReceiverModuleID;

            if (equals)
            {
                equals =
                    AVSupport == other.AVSupport &&
                    IsVolumeAdjustable == other.IsVolumeAdjustable;
            }

            // AVSupport is already known to match here, so the flag test holds for both sides. For
            // example, with a video-only AVSupport, two outputs that differ only in
            // AudioParameters still compare equal.
            if (equals && AVSupport.HasFlag(AVCombination.Audio))
            {
                equals =
                    AudioOutputType == other.AudioOutputType &&
                    AudioParameters == other.AudioParameters;
            }

            // In the same way, VideoParameters are ignored when the Video flag is absent.
            if (equals && AVSupport.HasFlag(AVCombination.Video))
            {
                equals =
                    VideoParameters == other.VideoParameters;
            }

            if (equals)
            {
                equals = OutputSettings == other.OutputSettings;
            }

            return equals;
        }

        /// <summary>
        /// Each step shifts the running hash left two bits, ORs in the value shifted right 30, and
        /// adds the next field's hash. For example, a running hash of 1 followed by a field hash of
        /// 5 gives (4 | 0) + 5 = 9. unchecked lets the addition wrap instead of throwing on
        /// overflow.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash = unchecked(((hash << 2) | (hash >> 30)) + AVSupport.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + (AVSupport.HasFlag(AVCombination.Audio) ? AudioOutputType.GetHashCode() : 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + IsVolumeAdjustable.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + (InputStreamGUID?.GetHashCode() ?? 0));
            hash = unchecked(((hash << 2) | (hash >> 30)) + (NetReceiverModuleID?.GetHashCode() ?? 0));

            // The flag-dependent parts stay zero when their flag is missing, mirroring the fields
            // that Equals skips.
            int videoHash = 0, audioHash = 0, audioOutputType = 0, outputSettingsHash = 0;

            if (AVSupport.HasFlag(AVCombination.Video))
            {
                videoHash = VideoParameters?.GetHashCode() ?? 0;
            }

            if (AVSupport.HasFlag(AVCombination.Audio))
            {
                audioOutputType = AudioOutputType.GetHashCode();
                audioHash = AudioParameters?.GetHashCode() ?? 0;
            }

            outputSettingsHash = OutputSettings?.GetHashCode() ?? 0;

            hash = unchecked(((hash << 2) | (hash >> 30)) + videoHash);
            hash = unchecked(((hash << 2) | (hash >> 30)) + audioHash);
            hash = unchecked(((hash << 2) | (hash >> 30)) + audioOutputType);
            hash = unchecked(((hash << 2) | (hash >> 30)) + outputSettingsHash);

            return hash;
        }

        /// <summary>
        /// Creates a fresh target and lets the typed overload fill it.
        /// </summary>
        public override object DeepClone()
        {
            return DeepClone(new SdiOutputInformation());
        }

        /// <summary>
        /// Returns null when given no target. Otherwise it writes into the same object and returns
        /// it, so a caller may pass an existing instance. Nested parameter objects are cloned
        /// through their own DeepClone and cast back, and stay null when the source is null;
        /// strings and enums are assigned directly.
        /// </summary>
        public SdiOutputInformation DeepClone(SdiOutputInformation obj)
        {
            if (obj == null)
                return null;

            // The base fields are filled on the same target first, and the SDI fields follow.
            base.DeepClone(obj);
            obj.AVSupport = AVSupport;
            obj.AudioOutputType = AudioOutputType;
            obj.IsVolumeAdjustable = IsVolumeAdjustable;
            obj.VideoParameters = VideoParameters?.DeepClone() as VideoParameters;
            obj.AudioParameters = AudioParameters?.DeepClone() as AudioParameters;
            obj.OutputSettings = OutputSettings?.DeepClone() as Decoder.LocalVideoOutSettings;
            obj.InputStreamGUID = InputStreamGUID;
            obj.NetReceiverModuleID = NetReceiverModuleID;

            return obj;
        }
    }
}
