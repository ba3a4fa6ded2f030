/*
 * Opens a TcpClient with a time limit. The blocking constructor runs on a background thread while
 * Connect waits on Join for timeout_milliseconds. The worker records its outcome in the shared
 * connected, tcpclient and exception fields, and Connect reads them after the wait to return the
 * client, rethrow the worker's exception, or throw a TimeoutException.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace Daldevel.RemoteDesktopManager.Business
{

    public class TcpClientHelper
    {
        readonly string hostname;
        readonly int port;
        readonly int timeout_milliseconds;

        bool connected;
        TcpClient tcpclient;
        Exception exception;


        public TcpClientHelper(string hostname, int port, int timeout_milliseconds)
        {
            this.hostname = hostname;
            this.port = port;
            this.timeout_milliseconds = timeout_milliseconds;
        }


        public TcpClient Connect()
        {
            // Both fields are reset so a previous attempt's result does not leak into this one.
            connected = false;
            exception = null;

            Thread thread = new Thread(BeginConnect);

            thread.IsBackground = true;
            thread.Start();

            bool thread_has_exited = thread.Join(timeout_milliseconds);

            // The connected flag is checked first, so a connection that completes wins over any
            // stored exception.
            if (connected)
            {
                thread.Abort();

                return tcpclient;
            }
            else if (exception != null)
            {
                thread.Abort();

                throw exception;
            }
            else
            {
                thread.Abort();

                throw new TimeoutException(string.Format("TcpClientHelper timeout ({0}:{1})", hostname, port));
            }
        }

        /// <summary>
        /// Runs on the worker thread and reports its outcome only through fields, never by
        /// returning or throwing.
        /// </summary>
        protected void BeginConnect()
        {
            try
            {
                tcpclient = new TcpClient(hostname, port);

                connected = true;
            }
            catch (Exception exc)
            {
                exception = exc;
            }
        }
    }

}
