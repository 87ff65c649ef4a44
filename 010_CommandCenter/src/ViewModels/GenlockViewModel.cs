/*
 * Exposes the genlock on/off flag and black-burst resolution for binding, starting from the shared
 * settings at construction. Each setter first writes the new value into
 * SettingsObserver.Settings.GenlockSettings and then updates the local field through SetValue, so
 * the settings object is written even when the value is unchanged.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public class GenlockViewModel: BaseViewModel, IGenlockViewModel
    {
        private bool isGenlockEnabled;
        private BlackBurstResolution genlockSource;

        public GenlockViewModel(ISettingsObserver settingsObserver)
            : base(settingsObserver)
        {
            // The fields are read from the settings only here, so later edits made directly to
            // GenlockSettings do not show up in these properties.
            isGenlockEnabled    = SettingsObserver.Settings.GenlockSettings.IsEnabled;
            genlockSource       = SettingsObserver.Settings.GenlockSettings.GenlockResolution;
        }

        public bool IsGenlockEnabled
        {
            get => isGenlockEnabled;
            set 
            { 
                SettingsObserver.Settings.GenlockSettings.IsEnabled = value;
                SetValue(ref isGenlockEnabled, value);
            }
        }
        public BlackBurstResolution GenlockSource
        {
            get => genlockSource;
            set 
            {
                SettingsObserver.Settings.GenlockSettings.GenlockResolution = value;
                SetValue(ref genlockSource, value);
            }
        }
    }
}
