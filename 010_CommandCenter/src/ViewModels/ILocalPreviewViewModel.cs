using System.Collections.ObjectModel;
using CommandCenter.Services;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Defines required members for the local preview view-model
    /// </summary>
    /// <seealso cref="IBaseViewModel" />
    public interface ILocalPreviewViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the list of available audio sources.
        /// </summary>
        /// <value>The audio sources.</value>
        ObservableCollection<IIOPortInfo> AudioSources { get; }

        /// <summary>
        /// Gets the list of available video sources.
        /// </summary>
        /// <value>The video sources.</value>
        ObservableCollection<IIOPortInfo> VideoSources { get; }

        /// <summary>
        /// Gets or sets the selected audio source.
        /// </summary>
        /// <value>The audio source.</value>
        IIOPortInfo AudioSource { get; set; }

        /// <summary>
        /// Gets or sets the selected video source.
        /// </summary>
        /// <value>The video source.</value>
        IIOPortInfo VideoSource { get; set; }

        /// <summary>
        /// Gets a value indicating whether [audio in input].
        /// </summary>
        /// <value><c>true</c> if [audio in input]; otherwise, <c>false</c>.</value>
        bool AudioInInput { get; }

        /// <summary>
        /// Gets a value indicating whether [video in input].
        /// </summary>
        /// <value><c>true</c> if [video in input]; otherwise, <c>false</c>.</value>
        bool VideoInInput { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        bool IsEnabled { get; set; }
    }
}
