using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Settings of the encoder's local preview on the attached display: the layout, the audio
    /// input heard and where the title and the input legends are drawn. A new instance is
    /// disabled and shows a single source without audio.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EncoderLocalPreview : IEquatable<EncoderLocalPreview>, IDeepCloneable
    {
        /// <summary>
        /// Layouts of the preview. The first six are stepped through in order when the preview
        /// is toggled; Custom is only set explicitly.
        /// </summary>
        public enum Mode
        {
            Single,
            TwoInPictureInPicture,
            SplitScreenWithAudioUnavailable,
            MultiviewCycle,
            PipelineCyclePiP,
            PipelineStaticPiP,
            Custom
        }

        /// <summary>
        /// Where a text is drawn on the preview. Off draws nothing.
        /// </summary>
        public enum TextPosition
        {
            Off,
            TopLeft,
            TopCenter,
            TopRight,
            MidLeft,
            MidCenter,
            MidRight,
            BotLeft,
            BotCenter,
            BotRight
        }

        public EncoderLocalPreview()
        {
        }

        /// <summary>
        /// A preview titled with the given text, such as the unit's serial number.
        /// </summary>
        public EncoderLocalPreview(string title)
        {
            Title = title;
        }

        [DataMember]
        public bool IsEnabled { get; set; }

        /// <summary>Action button that toggles the preview.</summary>
        [DataMember]
        public ActionButtonID ActionButtonID { get; set; } = ActionButtonID.None;

        [DataMember]
        public UserAction UserAction { get; set; }

        [DataMember]
        public Mode PreviewMode { get; set; } = Mode.Single;

        [DataMember]
        public bool IncludeAudio { get; set; }

        /// <summary>Port index of the audio input heard with the preview; -1 for none.</summary>
        [DataMember]
        public int AudioInputPortIndex { get; set; } = -1;

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public TextPosition TitlePosition { get; set; } = TextPosition.Off;

        [DataMember]
        public TextPosition VideoInputLegendPosition { get; set; } = TextPosition.Off;

        /// <summary>Time in milliseconds each view stays on screen in the cycling modes.</summary>
        [DataMember]
        public int CycleDuration { get; set; } = 5000;

        /// <summary>
        /// The port of the single source shown (-1: all inputs) and whether it and the audio port
        /// are inputs (port indexes are shared by inputs and outputs).
        /// </summary>
        [DataMember]
        public int VideoPortIndex { get; set; } = -1;

        [DataMember]
        public bool VideoInInput { get; set; } = true;

        [DataMember]
        public bool AudioInInput { get; set; } = true;

        public static bool operator ==(EncoderLocalPreview left, EncoderLocalPreview right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (left is null || right is null)
                return false;

            return left.Equals(right);
        }

        public static bool operator !=(EncoderLocalPreview left, EncoderLocalPreview right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EncoderLocalPreview);
        }

        public bool Equals(EncoderLocalPreview other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            return IsEnabled == other.IsEnabled && ActionButtonID == other.ActionButtonID && UserAction == other.UserAction && PreviewMode == other.PreviewMode &&
                   IncludeAudio == other.IncludeAudio && AudioInputPortIndex == other.AudioInputPortIndex &&
                   Title == other.Title && TitlePosition == other.TitlePosition &&
                   VideoInputLegendPosition == other.VideoInputLegendPosition && CycleDuration == other.CycleDuration &&
                   VideoPortIndex == other.VideoPortIndex && VideoInInput == other.VideoInInput && AudioInInput == other.AudioInInput;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = IsEnabled.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + ActionButtonID.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + UserAction.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + PreviewMode.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IncludeAudio.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + AudioInputPortIndex.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (Title?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + TitlePosition.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + VideoInputLegendPosition.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + CycleDuration.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + VideoPortIndex.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + VideoInInput.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + AudioInInput.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Overwrites obj in place and returns it. obj must not be null.
        /// </summary>
        public EncoderLocalPreview DeepClone(EncoderLocalPreview obj)
        {
            obj.IsEnabled = IsEnabled;
            obj.ActionButtonID = ActionButtonID;
            obj.UserAction = UserAction;
            obj.PreviewMode = PreviewMode;
            obj.IncludeAudio = IncludeAudio;
            obj.AudioInputPortIndex = AudioInputPortIndex;
            obj.Title = Title;
            obj.TitlePosition = TitlePosition;
            obj.VideoInputLegendPosition = VideoInputLegendPosition;
            obj.CycleDuration = CycleDuration;
            obj.VideoPortIndex = VideoPortIndex;
            obj.VideoInInput = VideoInInput;
            obj.AudioInInput = AudioInInput;
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new EncoderLocalPreview());
        }
    }
}
