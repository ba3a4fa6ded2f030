using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;

namespace dradaria.agent.framework
{
    public partial class DTOResponse
    {
        public const string PAYLOAD_SCAN_DETAIL = "Payload";

        /// <summary>
        /// A module's answer that is one document (JSON): it goes to the server as the cooked data
        /// of the scan detail "Payload", an error message as the status message.
        /// </summary>
        public DTOResponse(string payload, int taskId, bool complete, string errorMessage, string schedulerType)
        {
            T_Data item = new T_Data();
            item.TaskID = taskId;
            item.LocalScanTime = Utility.GetCurrentTimeString();
            item.Cooked = new T_Cooked[] { new T_Cooked { ScanDetail = PAYLOAD_SCAN_DETAIL, CookedData = payload } };
            item.StatusMessage = errorMessage;
            data = new T_Data[] { item };
        }
    }
}
