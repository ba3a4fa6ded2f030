/*
 * Writes a debug dump of a poll result, one log line per model in Root's tree, but only when debug
 * logging is on and the result is not Empty. A null result throws ArgumentNullException even when
 * debug logging is off.
 */
using System;
using System.Linq;
using ValteMex.Logging;

namespace ValteMex.Wireless.Pollers.Models
{
    public static class WirelessPollerResultHelper
    {
        public static void LogWirelessPollerResult(Log log, WirelessPackagePollerResult result)
        {
            if (result == null) throw new ArgumentNullException("result");

            if (log.IsDebugEnabled && !result.Empty)
            {
                foreach (var model in result.Root.GetModelTree())
                    log.Debug(LogWLModel(model));
            }
        }

        private static string LogWLModel(WLModelBase model)
        {
            // Each line reads like TypeName: [RowID] Key="Value", Key="Value".
            return string.Format("{0}: [{1}] {2}", model.GetType().Name, model.RowID,
                                 string.Join(", ",
                                             model.GetProperties()
                                                  .Select(kvp => string.Format("{0}=\"{1}\"", kvp.Key, kvp.Value))
                                                  .ToArray()));
        }
    }
}
