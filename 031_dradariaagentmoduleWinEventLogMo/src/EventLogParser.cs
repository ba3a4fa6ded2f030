namespace dradaria.agent.module.WinEventLogModule
{
    /// <summary>
    /// The parser of a scan's event descriptions. The queries hand it on; entries keep their whole description.
    /// </summary>
    public class EventLogParser
    {
    }
}
