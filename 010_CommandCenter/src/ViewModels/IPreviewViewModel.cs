namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes any object that has a software preview mode
    /// </summary>
    /// <seealso cref="IBaseViewModel" />
    public interface IPreviewViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is preview mode enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is preview mode enabled; otherwise, <c>false</c>.</value>
        bool IsPreviewModeEnabled { get; set; }
    }
}
