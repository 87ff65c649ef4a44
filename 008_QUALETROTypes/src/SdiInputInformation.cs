using System;
using System.Runtime.Serialization;

#nullable enable

namespace QUALETRO.Types
{
    // If changes are being made to this file considerations should be
    // taken with regards to what effects it may have on interactions with the UWP API.
    // Object from MetaNative Service needs to replicated in QUALETRO-Preview, reason we need a mirror class Rest API export
    // need to maintain the data structure
    [Serializable]
    [DataContract]
    public class SdiInputInformation : InputInformation, IEquatable<SdiInputInformation>
    {
        /// <summary>
        /// Constructs a default sdi input information instance
        /// </summary>
        public SdiInputInformation()
        {
            Type = ConnectorsType.Sdi;
            AVSupport = AVCombination.AudioAndVideo;
            IsVideoSignalPresent = true;
            IsAudioSignalPresent = true;
            IsEnabled = true;
            PreviewURL = string.Empty;
        }

        #region options for audio signal type
        /// <summary>
        /// The input audio signal type
        /// </summary>
        [DataMember(IsRequired = false)]
        public AudioSignalType AudioInputType { get; set; } = AudioSignalType.Digital;

        /// <summary>
        /// List of supported audio sampling formats indicating the audio in the signal is compatible with this type of system
        /// </summary>
        [DataMember(IsRequired = false)]
        public AudioSamplingFormat[] SupportedAudioSamplingFormats { get; set; } = Array.Empty<AudioSamplingFormat>();

        /// <summary>
        /// Indicates whether the signal is compatible with the available audio sampling formats
        /// </summary>
        [DataMember]
        public bool IsAudioSignalCompatible { get; set; } = false;
        #endregion

        /// <summary>VideoParameters instance that has information about the source input's physical video parameters</summary>
        [DataMember]
        public VideoParameters? VideoParameters { get; set; }

        /// <summary>AudioParameters instance that has information about the source input's physical audio parameters</summary>
        [DataMember]
        public AudioParameters? AudioParameters { get; set; }

        /// <summary>The monitor on the input's passthrough output, when the input has one</summary>
        [DataMember(IsRequired = false)]
        public PassthroughInfo? PassthroughInfo { get; set; }

        /// <summary>Enable 24 bits raw audio capture of sdi signal</summary>
        /// <remarks>
        /// NOTE: Audio raw capture CANNOT be enabled if device recording/streaming RTSP/RTMP/RTP is enabled and overall system performance might be affected.
        /// </remarks>
#if !WindowsCE
        [ServiceStack.ApiMember(Description = "Enable 24 bits raw audio capture of sdi signal. Cannot be enabled if Recording or streaming (RTSP, RTMP, RTP)", IsRequired = false)]
#endif
        [DataMember]
        public bool EnableRawCapture { get; set; }

        /// <summary>Enable capture of previews for the input</summary>
        [DataMember]
#if !WindowsCE
        [ServiceStack.ApiMember(Description = "Enable capture of previews for the input", IsRequired = false)]
#endif
        public bool EnablePreviews { get; set; }

        /// <summary>The url relative to the host root</summary>
        /// <remarks>
        /// <example>.[RelativePath]</example>
        /// <example>//Device IP//[RelativePath] becomes the full path</example>
        /// </remarks>
        [DataMember]
#if !WindowsCE
        [ServiceStack.ApiMember(Description = "The url relative to the host root", IsRequired = false)]
#endif
        public string PreviewURL { get; set; }

        #region Equality operators and methods

        /// <inheritdoc />
        public static bool operator ==(SdiInputInformation? left,
                                    SdiInputInformation? right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(SdiInputInformation? left,
                                    SdiInputInformation? right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            return Equals(obj as SdiInputInformation);
        }

        /// <inheritdoc />
        public bool Equals(SdiInputInformation? other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;
            // Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;
            // Check whether the objects' runtime types are exactly the same
            if (GetType() != other.GetType()) return false;

            // Check whether the objects' properties are equal
            var result = PortIndex == other.PortIndex
                && Type == other.Type
                && AVSupport == other.AVSupport
                && IsEnabled == other.IsEnabled
                && EnableRawCapture == other.EnableRawCapture
                && EnablePreviews == other.EnablePreviews
                && PreviewURL == other.PreviewURL;

            // Check audio/video properties
            if (result && AVSupport.HasFlag(AVCombination.Video))
            {
                // Video properties
                result = IsVideoSignalPresent == other.IsVideoSignalPresent;
                if (result && IsVideoSignalPresent)
                {
                    result = VideoParameters == other.VideoParameters;
                }
            }

            if (result && AVSupport.HasFlag(AVCombination.Audio))
            {
                // Audio properties
                result = IsAudioSignalPresent == other.IsAudioSignalPresent
                    && AudioInputType == other.AudioInputType;
                if (result && IsAudioSignalPresent)
                {
                    result = IsAudioSignalCompatible == other.IsAudioSignalCompatible
                        && AudioParameters == other.AudioParameters;
                }
            }

            if (result && AVSupport.HasFlag(AVCombination.Ancillary))
            {
                // Anc properties
                result = IsAncillarySignalPresent == other.IsAncillarySignalPresent;
            }

            return result;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            int hashCode = PortIndex.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + AVSupport.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Type.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsEnabled.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsVideoSignalPresent.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsAudioSignalPresent.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + EnableRawCapture.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + EnablePreviews.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + PreviewURL.GetHashCode();

            // Check audio/video properties
            int vHash = 0, aHash = 0, aiHash = 0;
            if (AVSupport.HasFlag(AVCombination.Video) && IsVideoSignalPresent)
            {
                vHash = VideoParameters?.GetHashCode() ?? 0;
            }

            if (AVSupport.HasFlag(AVCombination.Audio) && IsAudioSignalPresent)
            {
                aiHash = AudioInputType.GetHashCode();
                aHash = AudioParameters?.GetHashCode() ?? 0;
            }

            hashCode = (hashCode << 2 | hashCode >> 30) + (AVSupport.HasFlag(AVCombination.Audio) && IsAudioSignalPresent ? IsAudioSignalCompatible.GetHashCode() : 0);
            hashCode = (hashCode << 2 | hashCode >> 30) + vHash;
            hashCode = (hashCode << 2 | hashCode >> 30) + aHash;
            hashCode = (hashCode << 2 | hashCode >> 30) + aiHash;
            return hashCode;
        }

        /// <inheritdoc />
        public override object DeepClone()
        {
            return DeepClone(new SdiInputInformation());
        }

        /// <inheritdoc />
        public SdiInputInformation? DeepClone(SdiInputInformation? obj)
        {
            if (obj == null) { return null; }

            base.DeepClone(obj);

            // Specific
            obj.VideoParameters = VideoParameters?.DeepClone() as VideoParameters;

            obj.AudioInputType = AudioInputType;
            obj.IsAudioSignalCompatible = IsAudioSignalCompatible;

            obj.AudioParameters = AudioParameters?.DeepClone() as AudioParameters;
            obj.PassthroughInfo = PassthroughInfo?.DeepClone() as PassthroughInfo;

            obj.SupportedAudioSamplingFormats = new AudioSamplingFormat[SupportedAudioSamplingFormats?.Length ?? 0];
            SupportedAudioSamplingFormats?.CopyTo(obj.SupportedAudioSamplingFormats, 0);

            obj.EnableRawCapture = EnableRawCapture;
            obj.EnablePreviews = EnablePreviews;
            obj.PreviewURL = PreviewURL;

            return obj;
        }
        #endregion
    }
}
