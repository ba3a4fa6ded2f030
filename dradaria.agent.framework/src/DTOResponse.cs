using System;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.framework
{
    /// <summary>
    /// A module's answer: the scan data to submit, or one entry that carries a status message
    /// ("101 ...", "102 ...", "201 ...") for the task.
    /// </summary>
    public partial class DTOResponse
    {
        private T_Data[] data;

        public DTOResponse()
        {
            data = new T_Data[0];
        }

        public DTOResponse(T_Data[] data)
        {
            this.data = data;
        }

        public DTOResponse(string taskId, string localScanTime, string statusMessage)
        {
            T_Data item = new T_Data();
            item.TaskID = Int32.Parse(taskId);
            item.LocalScanTime = localScanTime;
            item.StatusMessage = statusMessage;
            data = new T_Data[] { item };
        }

        /// <summary>
        /// A remediation's answer: its action reports, sent to the server as such.
        /// </summary>
        public DTOResponse(T_ActionReport[] items, int taskId, bool status)
        {
            actionReports = items;
            data = new T_Data[0];
        }

        private T_ActionReport[] actionReports;

        public T_ActionReport[] GetActionReports()
        {
            return actionReports;
        }

        public T_Data[] GetData()
        {
            return data;
        }
    }
}
