/*
 * Reusable awaitable over one SocketAsyncEventArgs, so repeated socket operations can be awaited
 * without allocating a Task each time. SocketExtensions resets it and starts an operation; the
 * await then either finishes at once or parks its continuation until the Completed event fires.
 */
namespace CloudStorage2
{
    internal sealed class SocketAwaitable : System.Runtime.CompilerServices.INotifyCompletion
    {
        /// <summary>
        /// continuation holds null (no waiter, not finished), a waiter's action, or Sentinel
        /// (finished before anyone waited); the compare-exchanges in OnCompleted and
        /// OnSocketCompleted decide which side runs the action.
        /// </summary>
        private static readonly System.Action Sentinel = () => { };

        internal System.Action continuation;
        internal System.Net.Sockets.SocketAsyncEventArgs eventArgs;
        /// <summary>
        /// Starts true, so awaiting before any operation finishes immediately; Reset clears it.
        /// </summary>
        internal bool ready = true;

        public SocketAwaitable(System.Net.Sockets.SocketAsyncEventArgs eventArgs)
        {
            if (eventArgs == null)
            {
                throw new System.ArgumentNullException("eventArgs");
            }
            this.eventArgs = eventArgs;
            eventArgs.Completed += OnSocketCompleted;
        }

        internal void Reset()
        {
            ready = false;
            continuation = null;
        }

        public SocketAwaitable GetAwaiter()
        {
            return this;
        }

        public bool IsCompleted
        {
            get { return ready; }
        }

        public void OnCompleted(System.Action action)
        {
            if (continuation == Sentinel
                || System.Threading.Interlocked.CompareExchange(ref continuation, action, null) == Sentinel)
            {
                System.Threading.Tasks.Task.Run(action);
            }
        }

        /// <summary>
        /// On failure, throws a SocketException carrying the operation's SocketError code.
        /// </summary>
        public void GetResult()
        {
            if (eventArgs.SocketError != System.Net.Sockets.SocketError.Success)
            {
                throw new System.Net.Sockets.SocketException((int)eventArgs.SocketError);
            }
        }

        private void OnSocketCompleted(object sender, System.Net.Sockets.SocketAsyncEventArgs args)
        {
            System.Action previous = continuation ?? System.Threading.Interlocked.CompareExchange(ref continuation, Sentinel, null);
            if (previous != null)
            {
                previous();
            }
        }
    }
}
