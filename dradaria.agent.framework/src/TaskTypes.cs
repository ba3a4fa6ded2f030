namespace dradaria.agent.framework
{
    /// <summary>
    /// Kinds of the tasks in the agent's scan task table: a task as the server lists it, and a
    /// topology scan that the server's topology configuration sets up.
    /// </summary>
    public enum TaskTypes
    {
        ESAAS_TASK,
        ET_TopologyScan
    }
}
