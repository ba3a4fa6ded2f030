/*
 * Declares a runner that takes queued threads between Start and Stop, and exposes a countdown
 * event, a stop flag and a timeout in seconds.
 */
using System.Threading;

namespace dradaria.agent.TopologyCommon.AssetTag.Contracts
{
    public interface ITopologyAssetTagExecutor
    {
        void Start();
        void EnqueueTask(Thread task);
        void Stop();
        CountdownEvent TaskRunnerComplete { get; set; }
        bool StopTasks { get; set; }
        int TimeOutInSecs { get; set; }
    }
}
