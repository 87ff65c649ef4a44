using System.Collections.Generic;
using System.Globalization;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes an object that can change the current culture
    /// </summary>
    public interface ICultureSwitcherViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the current culture.
        /// </summary>
        /// <value>The current culture.</value>
        CultureInfo CurrentCulture { get; set; }

        /// <summary>
        /// Gets the supported cultures.
        /// </summary>
        /// <value>The supported cultures.</value>
        List<CultureInfo> SupportedCultures { get; }
    }
}
