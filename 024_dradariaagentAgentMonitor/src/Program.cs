namespace dradaria.agent.AgentMonitor
{
    public class Program
    {
        public static void Main(string[] args)
        {
            new ConsoleApplication().LaunchTask(args);
        }
    }
}
