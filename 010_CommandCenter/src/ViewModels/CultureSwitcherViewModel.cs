/*
 * Holds the UI cultures listed in the request localization options, plus the selected culture. The
 * selection starts at the current thread's culture, or at the first supported culture if that one
 * is not in the list.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Options;
using CommandCenter.Services;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace CommandCenter.ViewModels
{
    public class CultureSwitcherViewModel : BaseViewModel, ICultureSwitcherViewModel
    {
        private readonly List<CultureInfo> supportedCultures;
        private CultureInfo currentCulture;


        public CultureSwitcherViewModel(ISettingsObserver settingsObserver, IOptions<RequestLocalizationOptions> localizationOptions):
            base(settingsObserver)
        {
            supportedCultures = localizationOptions.Value.SupportedUICultures.ToList();
            currentCulture = Thread.CurrentThread.CurrentCulture;
            if (!supportedCultures.Contains(currentCulture))
            {
                // First throws if the options list no supported UI cultures.
                currentCulture = supportedCultures.First();
            }
        }


        /// <summary>
        /// The setter neither checks the value against SupportedCultures nor raises a change
        /// notification.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            set => currentCulture = value;
            get => currentCulture;
        }

        public List<CultureInfo> SupportedCultures => supportedCultures;
    }
}
