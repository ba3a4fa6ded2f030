/*
 * Volume details poller that reads nothing over SNMP. DoPoll only marks the passed result Success
 * and leaves every other field as the caller supplied it.
 */
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Volumes.SNMP
{
	public class VolumeDetailsPoller : VolumePollerBase<SnmpVolumeResult>
	{
		public const string PollerType = "V.Details.SNMP.Generic";
	
		public VolumeDetailsPoller()
			: base(PollerType)
		{
		}

		protected override void DoPoll(ref SnmpVolumeResult result)
		{
			result.Outcome = ResultState.Success;
		}
	}
}
