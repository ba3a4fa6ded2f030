/*
 * Converts scheduled discovery results in place. Each loaded result convertor builds a plugin
 * result from every DiscoveryResult, and that result replaces any earlier plugin result of the
 * same runtime type. Every plugin result is then stamped with the owning profile ID. Convertors
 * come from the ordered plugin list, or from the internal constructor.
 */
using System.Collections.Generic;
using System.Linq;

using ValteMex.Logging;
using ValteMex.Orion.Core.BusinessLayer;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;

namespace ValteMex.Orion.Core.Discovery.BL
{
    public class ScheduledDiscoveryResultConvertor
    {
        private readonly List<IScheduledResultConvertor> loadedConvertors;

        public ScheduledDiscoveryResultConvertor()
        {
            // Keeps only plugins that implement IScheduledResultConvertor, in the order the helper
            // returns them, and the convertors run in that order below.
            loadedConvertors = DiscoveryHelper.GetOrderedDiscoveryPlugins().OfType<IScheduledResultConvertor>().ToList();
        }

        internal ScheduledDiscoveryResultConvertor(List<IScheduledResultConvertor> convertors)
        {
            loadedConvertors = convertors;
        }

        public List<DiscoveryResult> ConvertScheduledDiscoveryResults(List<DiscoveryResult> scheduledResults)
        {
            var convertors = loadedConvertors;

            foreach (var oldResult in scheduledResults)
            {
                foreach (var convertor in convertors)
                {
                    var newRes = convertor.CreatePluginResultFromOldDiscoveryResult(oldResult);
                    newRes.PluginTypeName = convertor.GetType().FullName;
                    //The result is stored by its actual type for future retrieval
                    var oldResults = oldResult.PluginResults.Where(item => item.GetType() != newRes.GetType()).ToList();
                    // Clearing and re-adding keeps the same PluginResults collection while
                    // dropping same-typed entries, so the new result always ends up last.
                    oldResult.PluginResults.Clear();
                    oldResults.ForEach(oldResult.PluginResults.Add);
                    oldResult.PluginResults.Add(newRes);
                }

                var profileId = oldResult.ProfileID;

                oldResult.PluginResults.ForEach(item => item.ProfileId = profileId);
            }

            return scheduledResults;
        }
    }
}
