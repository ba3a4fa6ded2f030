// The request loop of the stand-ins for the cloud storage library's services (BucketServer, DfsServer,
// FileShareServer, ArchiveVaultServer; the other three compile this file from here): an HTTP listener on
// 127.0.0.1 whose requests each go to the stand-in's handler on a pool thread, until the listener is closed.
using System;
using System.Net;
using System.Threading;

internal static class RequestLoop
{
    public static HttpListener Start(int port, Action<HttpListenerContext> handle)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() => Listen(listener, handle)) { IsBackground = true }.Start();
        return listener;
    }

    private static void Listen(HttpListener listener, Action<HttpListenerContext> handle)
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(_ => handle(context));
        }
    }
}
