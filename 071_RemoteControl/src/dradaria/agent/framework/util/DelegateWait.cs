using System.Threading;

namespace dradaria.agent.framework.util
{
    /// <summary>Waits, up to a time, for another thread to say that something has completed.</summary>
    public class DelegateWait
    {
        private readonly ManualResetEvent completed = new ManualResetEvent(false);

        public void Reset()
        {
            completed.Reset();
        }

        public void Completed()
        {
            completed.Set();
        }

        public bool Wait(int milliseconds)
        {
            return completed.WaitOne(milliseconds);
        }
    }
}
