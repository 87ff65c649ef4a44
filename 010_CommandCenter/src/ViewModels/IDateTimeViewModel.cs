namespace CommandCenter.ViewModels
{
    /// <summary>
    /// View-model for date and time settings; InvalidProperties holds the validation state for the
    /// NTP server field.
    /// </summary>
    public interface IDateTimeViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the NTP server address.
        /// </summary>
        /// <value>The NTP server address.</value>
        string NTPServerAddress { get; set; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForDateTime InvalidProperties { get; set; }

        /// <summary>
        /// Updates the has invalid settings property value
        /// </summary>
        void UpdateHasInvalidSettings();

    }
}
