using System;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Whether the server has put this appliance into scheduled downtime (configuration item
    /// ScheduledDowntimeEnabled), during which maintenance changes nothing.
    /// </summary>
    public class DownTimeHandler
    {
        public const string KEY_SCHEDULED_DOWNTIME = "ScheduledDowntimeEnabled";

        private static readonly DownTimeHandler instance = new DownTimeHandler();

        private DownTimeHandler()
        {
        }

        public static DownTimeHandler Instance
        {
            get { return instance; }
        }

        public bool IsDownTimeSet()
        {
            bool set;
            return Boolean.TryParse(AgentConfigManager.GetValue(KEY_SCHEDULED_DOWNTIME), out set) && set;
        }
    }
}
