/*
 * Edits the NTP server address held in the shared settings and validates it after every change.
 * The result is kept as combined flags in InvalidProperties and passed to the base class as a
 * single invalid/valid state.
 */
using Microsoft.Extensions.Localization;
using CommandCenter.Services;
using QUALETRO.Types;
using System;

namespace CommandCenter.ViewModels
{
    public class DateTimeViewModel : BaseViewModel, IDisposable, IDateTimeViewModel
    {
        private readonly LocalizationService sharedLocalizer;
        private readonly ISettingsObserver settingsObserver;
        private InvalidPropertyForDateTime invalidProperties;

        public DateTimeViewModel(ISettingsObserver settingsObserver , LocalizationService sharedLocalizer)
           : base(settingsObserver)
        {
            this.settingsObserver = settingsObserver;
            this.sharedLocalizer = sharedLocalizer;
        }

        public string NTPServerAddress
        {
            get => settingsObserver.Settings.TimeSettings.NTPServerAddress;
            // Writes straight into the settings object held by the observer. Validation runs only
            // when the value actually changes.
            set
            {
                if (settingsObserver.Settings.TimeSettings.NTPServerAddress != value)
                {
                    settingsObserver.Settings.TimeSettings.NTPServerAddress = value;
                    OnPropertyChanged();
                    UpdateHasInvalidSettings();
                }
            }
        }

        public InvalidPropertyForDateTime InvalidProperties
        {
            get { return invalidProperties; }
            set
            {
                SetValue(ref invalidProperties, value);
            }
        }

        /// <summary>
        /// The address is rejected if it contains any of these substrings as a whole, for example
        /// "..", "//" or "*".
        /// </summary>
        public static readonly string[] InvalidStringInPath = new string[]
        {
            "//" , "\\\\" ,"..", "\\/", "/\\", "./", ".\\", "*", "?", "\"", "<", ">", "|"
        };

        /// <summary>
        /// Flags combine: a null or empty address gives only NtpUrl_Empty, because the
        /// null-conditional Contains never matches. An address such as "pool..ntp" gives
        /// NtpUrl_InvalidChar, set once because the loop stops at the first match.
        /// </summary>
        public void UpdateHasInvalidSettings()
        {
            InvalidPropertyForDateTime invalidProps = InvalidPropertyForDateTime.None;

            if (string.IsNullOrEmpty(NTPServerAddress))
            {
                invalidProps |= InvalidPropertyForDateTime.NtpUrl_Empty;
            }

            foreach(string element in InvalidStringInPath)
            {
                if( NTPServerAddress?.Contains(element) == true)
                {
                    invalidProps |= InvalidPropertyForDateTime.NtpUrl_InvalidChar;
                    break;
                }
            }
            InvalidProperties = invalidProps;

            // Any non-zero flag value means the settings are reported as invalid.
            UpdateHasInvalidSettings((uint)InvalidProperties != 0);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
