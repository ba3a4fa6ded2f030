using System;
using System.Threading;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// A named timer that raises Elapsed every interval while it is enabled; an exception of a handler
    /// is logged and the timer goes on.
    /// </summary>
    public class TimerReplacement : IDisposable
    {
        public delegate void ElapsedHandler();

        public event ElapsedHandler Elapsed;

        private readonly string name;
        private readonly AgentLog logger;
        private readonly int interval;
        private readonly Timer timer;

        public TimerReplacement(string name, AgentLog logger, int intervalMs)
        {
            this.name = name;
            this.logger = logger;
            interval = intervalMs;
            timer = new Timer(Tick, null, Timeout.Infinite, Timeout.Infinite);
        }

        public bool Enabled
        {
            set { timer.Change(value ? interval : Timeout.Infinite, value ? interval : Timeout.Infinite); }
        }

        private void Tick(object state)
        {
            try
            {
                ElapsedHandler handler = Elapsed;
                if (handler != null)
                {
                    handler();
                }
            }
            catch (Exception e)
            {
                logger.Error("Timer " + name + ": exception in Elapsed", e);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
