using System.Net;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime
{
    /// <summary>A status and response-time poller, as its servant drives it.</summary>
    public interface INodeResponseTimePoller
    {
        NodeResponseTimePollerSettings PollerSettings { get; }

        IPAddress TargetIP { get; set; }

        bool CancelPending { get; }

        IPollerProgressService PollerProgressService { get; }

        bool PollStatusAndResponseTime(NodeStatusAndResponseTimeResult result);
    }

    public interface INodeResponseTimePollerServant
    {
        NodeStatusAndResponseTimeResult Poll(INodeResponseTimePoller poller);
    }

    [System.Flags]
    public enum PolledDataFlags
    {
        None = 0,
        Status = 1,
        ResponseTime = 2
    }

    public enum NodePolledStatusEnum
    {
        Unknown = 0,
        Up = 1,
        Down = 2
    }
}
