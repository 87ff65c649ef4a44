namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Whether the pages show the input previews: the device's preview mode setting.
    /// </summary>
    public class PreviewViewModel : BaseViewModel, IPreviewViewModel
    {
        public PreviewViewModel(Services.ISettingsObserver settingsObserver) : base(settingsObserver)
        {
        }

        public bool IsPreviewModeEnabled
        {
            get => SettingsObserver.EnablePreviewMode;
            set
            {
                if (SettingsObserver.EnablePreviewMode != value)
                {
                    SettingsObserver.EnablePreviewMode = value;
                    if (SettingsObserver.Settings != null)
                    {
                        SettingsObserver.Settings.EnablePreviewMode = value;
                    }
                    OnPropertyChanged();
                }
            }
        }
    }
}
