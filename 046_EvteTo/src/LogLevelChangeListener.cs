namespace EvteTo
{
    /// <summary>
    /// The level up to which ServiceInstance writes to its logger (2 errors, 3 information,
    /// 4 warnings, 5 debug); log4net's own levels apply as well. It starts at 5.
    /// </summary>
    public class LogLevelChangeListener
    {
        private static readonly LogLevelChangeListener s_Instance = new LogLevelChangeListener();

        public static LogLevelChangeListener Instance
        {
            get { return s_Instance; }
        }

        public int logLevel = 5;
    }
}
