namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Keys of the scan task table: the task id joined with the task's type ("12_ET_TopologyScan"),
    /// so tasks of different kinds with one id stand apart.
    /// </summary>
    public static class TaskKeys
    {
        public static string GetCompositeKey(this string taskId, TaskTypes type)
        {
            return taskId + "_" + type;
        }

        public static string GetTaskIdFromCompositeKey(this string key)
        {
            int separator = key.IndexOf('_');
            return separator < 0 ? key : key.Substring(0, separator);
        }
    }
}
