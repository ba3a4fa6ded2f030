/*
 * Holds process-wide settings and shared state in static properties: the agent id, key and
 * version, whether the appliance uses a queue, the gRPC service host and port, a fallback counter,
 * a list of integer ids and a Hashtable of jobs. Each value lives in a static field, so it lasts
 * for the life of the process and any code in the program can read or replace it.
 */
using System.Collections;
using System.Collections.Generic;

namespace GRPCServices
{
    public static class DataStore
    {
        public static int GRPCSoapFeatureFallBackCounter = 0;
        /// <summary>
        /// Exposed only through GeneralQueueMessages. Both names refer to the same list, and
        /// setting the property replaces the list for every reader.
        /// </summary>
        static List<int> InvalidTaskIds = new List<int>();
        private static bool _ApplianceUseQueue;
        private static string _AgentId;
        private static string _AgentKey;
        private static string _AgentVersion;
        /// <summary>
        /// A non-generic Hashtable, so keys and values are stored as object and must be cast when
        /// read. The setter swaps in a whole new table.
        /// </summary>
        private static Hashtable _jobStore = new Hashtable();
        /// <summary>
        /// Host stays null and Port stays 0 until something assigns them.
        /// </summary>
        public static class GrpcService
        {
            private static string _GRPCServicesHost;
            private static uint _GRPCServicesPort;

            public static string Host { get => _GRPCServicesHost; set => _GRPCServicesHost = value; }
            public static uint Port { get => _GRPCServicesPort; set => _GRPCServicesPort = value; }
        }

        public static List<int> GeneralQueueMessages { get { return InvalidTaskIds; } set { InvalidTaskIds = value; } }

        public static bool ApplianceUseQueue
        {
            get => _ApplianceUseQueue;
            set => _ApplianceUseQueue = value;
        }

        public static string AgentId
        {
            get => _AgentId;
            set => _AgentId = value;
        }

        public static string AgentKey
        {
            get => _AgentKey;
            set => _AgentKey = value;
        }

        public static string AgentVersion
        {
            get => _AgentVersion;
            set => _AgentVersion = value;
        }

        public static Hashtable JobStore { get { return _jobStore; } set { _jobStore = value; } }
    }
}
