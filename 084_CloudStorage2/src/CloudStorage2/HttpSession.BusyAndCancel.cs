namespace CloudStorage2
{
    /// <summary>The names the async components' cancellation callbacks use on a running session.</summary>
    internal partial class HttpSession
    {
        /// <summary>Whether a request has started and not yet ended.</summary>
        public bool IsBusy()
        {
            return !IsIdle();
        }

        /// <summary>Stops the running request: the same as InterruptAsync, started from a cancellation callback.</summary>
        public void CancelOperation()
        {
            System.Threading.Tasks.Task interrupt = InterruptAsync();
        }
    }
}
