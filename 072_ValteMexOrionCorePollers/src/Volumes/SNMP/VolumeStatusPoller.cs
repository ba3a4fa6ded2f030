using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.SNMP
{
	///<summary>
    ///SNMP Volume Poller for general volume data
    /// The return information is expected to be the stats
    /// Entity is expected to be a single volume
	///</summary>
    public class VolumeStatusPoller : VolumePollerBase<SnmpVolumeResult>
    {
        public const string PollerType = "V.Status.SNMP.Generic";

        public VolumeStatusPoller()
            : base(PollerType)
        {
        }

        /// <summary>
        /// No data is read. The result only reports success, so the status comes from whatever the
        /// base class fills in.
        /// </summary>
        protected override void DoPoll(ref SnmpVolumeResult result)
        {
            result.Outcome = ResultState.Success;
        }
    }
}
