using System;
using System.Globalization;
using System.Threading;

namespace ValteMex.Orion.Core.Common.i18n
{
    /// <summary>Switches the thread to the primary locale (LocaleConfiguration.PrimaryLocale) until disposed.</summary>
    public sealed class LocaleThreadState : IDisposable
    {
        private readonly CultureInfo culture;
        private readonly CultureInfo uiCulture;

        private LocaleThreadState(CultureInfo locale)
        {
            culture = Thread.CurrentThread.CurrentCulture;
            uiCulture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentCulture = locale;
            Thread.CurrentThread.CurrentUICulture = locale;
        }

        public static IDisposable EnsurePrimaryLocale()
        {
            return new LocaleThreadState(CultureInfo.GetCultureInfo(LocaleConfiguration.PrimaryLocale));
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }
    }
}
