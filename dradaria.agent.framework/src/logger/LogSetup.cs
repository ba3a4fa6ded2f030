using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace dradaria.agent.framework.logger
{
    /// <summary>
    /// Sends the agent's log4net output to a log file.
    /// </summary>
    public static class LogSetup
    {
        public static void Configure(string logFile)
        {
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            layout.ActivateOptions();
            FileAppender appender = new FileAppender { File = logFile, AppendToFile = true, Layout = layout };
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);
        }
    }
}
