/*
 * Starts a socket operation on a SocketAwaitable's event args and returns the awaitable so the
 * caller can await it.
 */
namespace CloudStorage2
{
    internal static class SocketExtensions
    {
        public static SocketAwaitable ConnectAwaitable(this System.Net.Sockets.Socket socket, SocketAwaitable awaitable)
        {
            // Reset comes first, so the continuation and ready flag left from an earlier operation
            // are cleared.
            awaitable.Reset();
            // A false return means the operation finished synchronously and Completed will not
            // fire. Setting ready makes the await read the result directly instead of registering
            // a continuation.
            if (!socket.ConnectAsync(awaitable.eventArgs))
            {
                awaitable.ready = true;
            }
            return awaitable;
        }

        public static SocketAwaitable ReceiveAwaitable(this System.Net.Sockets.Socket socket, SocketAwaitable awaitable)
        {
            awaitable.Reset();
            if (!socket.ReceiveAsync(awaitable.eventArgs))
            {
                awaitable.ready = true;
            }
            return awaitable;
        }

        public static SocketAwaitable SendAwaitable(this System.Net.Sockets.Socket socket, SocketAwaitable awaitable)
        {
            awaitable.Reset();
            if (!socket.SendAsync(awaitable.eventArgs))
            {
                awaitable.ready = true;
            }
            return awaitable;
        }

        public static SocketAwaitable SendToAwaitable(this System.Net.Sockets.Socket socket, SocketAwaitable awaitable)
        {
            awaitable.Reset();
            if (!socket.SendToAsync(awaitable.eventArgs))
            {
                awaitable.ready = true;
            }
            return awaitable;
        }

        public static SocketAwaitable AcceptAwaitable(this System.Net.Sockets.Socket socket, SocketAwaitable awaitable)
        {
            awaitable.Reset();
            // Same pattern as ConnectAwaitable; the accepted socket is found on the event args
            // afterwards.
            if (!socket.AcceptAsync(awaitable.eventArgs))
            {
                awaitable.ready = true;
            }
            return awaitable;
        }
    }
}
