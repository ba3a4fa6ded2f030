/*
 * Reads appSettings values by key as a string, int or bool, returning the caller's default when
 * the key is absent or its text cannot be converted.
 */
using System.Configuration;
using System.Globalization;

namespace ValteMex.VIM.Common.Helpers
{
    public static class ConfigurationHelper
    {
        public static string GetStrSetting(string settingName, string defaultValue)
        {
            // Only a missing key falls back here; an empty value is returned as the empty string.
            return ConfigurationManager.AppSettings[settingName] ?? defaultValue;
        }

        public static int GetIntSetting(string settingName, int defaultValue)
        {
            string strValue = ConfigurationManager.AppSettings[settingName];
            if (!string.IsNullOrEmpty(strValue))
            {
                int intResult;
                // Invariant culture with Integer style means " 42" gives 42, while "1,000" or
                // "4.5" give the default.
                if (int.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out intResult))
                    return intResult;
            }
            return defaultValue;
        }

        public static bool GetBoolSetting(string settingName, bool defaultValue)
        {
            string strValue = ConfigurationManager.AppSettings[settingName];
            if (!string.IsNullOrEmpty(strValue))
            {
                bool boolResult;
                if (bool.TryParse(strValue, out boolResult))
                    return boolResult;
            }
            return defaultValue;
        }
    }
}
