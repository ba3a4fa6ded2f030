using System.Configuration;
using System.Globalization;

namespace ValteMex.Orion.Core.Common.i18n
{
    public static class LocaleConfiguration
    {
        /// <summary>The locale of the product's texts: appSettings "PrimaryLocale", else the culture of the process.</summary>
        public static string PrimaryLocale
        {
            get { return ConfigurationManager.AppSettings["PrimaryLocale"] ?? CultureInfo.CurrentUICulture.Name; }
        }
    }
}
