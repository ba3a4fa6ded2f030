/*
 * Names the poller plugin to the framework through a fixed plugin name string.
 */
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers
{
    public class NPMPollersPluginInfo :PollersPluginInfo
    {
        public override string PluginName
        {
            get { return "ValteMex.NPM.Pollers"; }
        }
    }
}
