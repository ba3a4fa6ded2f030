using System.Collections.Generic;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.framework.rpc
{
    /// <summary>
    /// Collects the modules' responses and submits them to the server; data that could not be
    /// sent stays queued for the next submit.
    /// </summary>
    public class DataSender
    {
        private static readonly DataSender instance = new DataSender();

        private readonly List<T_Data> queue = new List<T_Data>();

        public static DataSender getInstance()
        {
            return instance;
        }

        public void EnqueueForSubmit(DTOResponse response, int taskId)
        {
            lock (queue)
            {
                foreach (T_Data data in response.GetData())
                {
                    data.TaskID = taskId;
                    queue.Add(data);
                }
            }
        }

        public int Submit()
        {
            T_Data[] data;
            lock (queue)
            {
                data = queue.ToArray();
            }
            if (data.Length == 0)
            {
                return 0;
            }
            ServerProxy.Instance.TaskSubmit(data);
            lock (queue)
            {
                queue.RemoveRange(0, data.Length);
            }
            return data.Length;
        }
    }
}
