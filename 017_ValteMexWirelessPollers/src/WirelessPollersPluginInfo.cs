/*
 * Registers the wireless pollers plugin under a fixed name.
 */
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Wireless.Pollers
{
	public class WirelessPollersPluginInfo: PollersPluginInfo
	{
	    public override string PluginName
	    {
			get { return @"ValteMex.Wireless.Pollers"; }
	    }
    }
}
