/*
 * Two plain argument holders: one bundles a task's id, DSM serial, LUN id, connection address, key
 * and the Thread handling it; the other pairs an integer fd with a status string.
 */
using System.Threading;

namespace PrilaTra
{
    class DelegateParams
    {
        public string taskID;
        public string dsmSN;
        public string lunID;
        public string connetAddress;
        public string key;
        /// <summary>
        /// Only a reference; the constructor neither starts nor joins this thread.
        /// </summary>
        public Thread currThread;

        public DelegateParams(string task, string sn, string lun, string address, string keyValue, Thread thread)
        {
            taskID = task;
            dsmSN = sn;
            lunID = lun;
            connetAddress = address;
            key = keyValue;
            currThread = thread;
        }
    };

    class DelegateCheckDSMStatusParams
    {
        public int fd;
        public string status;

        public DelegateCheckDSMStatusParams(int newFd, string currStatus)
        {
            fd = newFd;
            status = currStatus;
        }
    };
}
