/*
 * Two polled-entity types differ only in the poller-type identifier pattern each supplies to the
 * shared base class.
 */
namespace ValteMex.Orion.Core.Discovery.PolledEntities
{
    public class PolledSnmpVolume : PolledEntityBase
    {
        protected override string PollerTypeIdentifier
        {
            get { return "^V\\..*\\.Snmp"; }
        }
    }

    public class PolledNodeStatus : PolledEntityBase
    {
        protected override string PollerTypeIdentifier
        {
            get { return "^N.Status."; }
        }
    }
}
