/*
 * Overrides the framework's plugin name with a fixed string that identifies this set of core
 * pollers.
 */
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers
{
    public class CorePollersPluginInfo : PollersPluginInfo
    {
        public override string PluginName
        {
            get
            {
                return "ValteMex.Orion.Core.Pollers";
            }
        }
    }
}
