using CommandCenter.Resources;
using Microsoft.Extensions.Localization;
using System.Reflection;

namespace CommandCenter.Services
{
    public class LocalizationService
    {
        private readonly IStringLocalizer globalLocalizer;

        /// <summary>
        /// Uses the SharedResource base name and its assembly so all callers read one shared
        /// resource set.
        /// </summary>
        public LocalizationService(IStringLocalizerFactory factory)
        {
            var type = typeof(SharedResource);
            var assemblyName = new AssemblyName(type.GetTypeInfo().Assembly.FullName);

            this.globalLocalizer = factory.Create(nameof(SharedResource), assemblyName.Name);
        }

        /// <summary>
        /// Uses string localizer to return the string value relative to the passed key.
        /// </summary>
        public LocalizedString GetLocalizedHtmlString(string key)
        {
            // A missing key returns a LocalizedString with ResourceNotFound set, not an exception.
            return this.globalLocalizer[key];
        }

        /// <summary>
        /// Uses string localizer to return the string value relative to the passed key and with optional arguments
        /// </summary>
        public LocalizedString GetLocalizedHtmlString(string key, params object[] parameters)
        {
            return this.globalLocalizer[key, parameters];
        }
    }
}
