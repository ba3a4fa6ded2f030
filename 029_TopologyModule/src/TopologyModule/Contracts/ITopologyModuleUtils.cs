/*
 * Defines the per-task helpers the engine calls. They mark non-recurring requests as one-time,
 * reject duplicates of running or queued work, and report task progress and final results.
 */
using System.Collections.Concurrent;
using dradaria.agent.framework;

namespace TopologyModule.Contracts
{
    public interface ITopologyModuleUtils
    {
        void HandleOneTimeTasks(DTORequest dtoRequest, IAgentLog logger);

        bool IsValidJob(DTORequest dtoRequestToAdd, DTORequest currentDtoRequest, ConcurrentQueue<DTORequest> concurrentQueue, IAgentLog logger);

        void SubmitResponseToSendQueue(DTORequest request, DTOResponse response);
        void SendTaskInProgress(DTORequest request, IAgentLog logger);

    }
}
