/*
 * Reads a virtualization setting by ID through SettingsDAL and returns it as a double. When the
 * stored value is null or empty, it logs a warning and returns the caller's default.
 */
using System;
using ValteMex.Logging;
using ValteMex.Orion.Core.Common;

namespace ValteMex.VIM.Common
{
    public class VirtualizationSettings : IVirtualizationSettings
    {
        private static Log log = new Log();
     
        public Double GetVirtualizationSettingByID(string id, Double defaultValue)
        {
            // An empty ID also throws ArgumentNullException.
            if (String.IsNullOrEmpty(id))
                throw new ArgumentNullException("id");
            
            string value = SettingsDAL.Get(id);
            if (String.IsNullOrEmpty(value))
            {
                log.WarnFormat("Unable to get Virtualization setting with id \"{0}\" and returning default value {1}", id, defaultValue);
                return defaultValue;
            }
            // Uses the current culture and throws FormatException on non-numeric text; only
            // missing values fall back.
            return Convert.ToDouble(value);
        }
    }
}
