// Stand-in for the Windows RPC runtime under the RPC libraries: an endpoint (a named pipe or a local
// procedure call port) is a Unix socket <temp>/RpcEndpoints/<np|lrpc>/<endpoint name>, reachable from
// this machine only. A client opens with one frame "<interface id>|<user or empty>", which the server
// answers "OK" or refuses with "ERROR <text>" (another interface is served there); then each call is
// one request frame and one answer frame. A frame is a 4-byte little-endian length and the bytes; an
// answer starts with 0 (the result follows) or 1 (the server's error text follows).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Unix;

namespace RpcLibrary
{
    public class RpcException : Exception
    {
        public RpcException(string message) : base(message)
        {
        }
    }

    internal static class Frames
    {
        internal static string SocketPath(bool namedPipe, string endpoint)
        {
            string folder = Path.Combine(Path.GetTempPath(), "RpcEndpoints", namedPipe ? "np" : "lrpc");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, endpoint.Replace('\\', '_').Replace('/', '_'));
        }

        internal static void Write(Stream stream, byte[] data)
        {
            stream.Write(BitConverter.GetBytes(data.Length), 0, 4);
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        /// <summary>
        /// The next frame, or null when the other side has closed.
        /// </summary>
        internal static byte[] Read(Stream stream)
        {
            byte[] length = ReadExactly(stream, 4);
            return length == null ? null : ReadExactly(stream, BitConverter.ToInt32(length, 0));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(data, read, count - read);
                if (n == 0)
                    return null;
                read += n;
            }
            return data;
        }
    }

    /// <summary>
    /// A client's binding to an interface on a local endpoint; it connects on the first call.
    /// </summary>
    public class RpcConnection : IDisposable
    {
        private readonly Guid iid;
        private readonly string path;
        private Socket socket;
        private NetworkStream stream;

        public RpcConnection(Guid iid, bool namedPipe, string server, string endpoint)
        {
            if (!string.IsNullOrEmpty(server) && server != "." && !server.Equals("localhost", StringComparison.OrdinalIgnoreCase)
                && !server.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new RpcException("The RPC server is unavailable: only this machine is served (" + server + ").");
            this.iid = iid;
            path = Frames.SocketPath(namedPipe, endpoint);
        }

        /// <summary>
        /// The identity sent when the connection opens; none unless authentication was asked for.
        /// </summary>
        public string User { get; set; }

        public byte[] Execute(byte[] input)
        {
            lock (this)
            {
                if (stream == null)
                    Open();
                Frames.Write(stream, input);
                byte[] answer = Frames.Read(stream);
                if (answer == null || answer.Length == 0)
                {
                    Dispose();
                    throw new RpcException("The RPC server closed the connection.");
                }
                byte[] body = new byte[answer.Length - 1];
                Array.Copy(answer, 1, body, 0, body.Length);
                if (answer[0] != 0)
                    throw new RpcException(Encoding.UTF8.GetString(body));
                return body;
            }
        }

        private void Open()
        {
            if (!File.Exists(path))
                throw new RpcException("The RPC server is unavailable (no endpoint " + path + ").");
            socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            try
            {
                socket.Connect(new UnixEndPoint(path));
            }
            catch (SocketException ex)
            {
                socket.Close();
                socket = null;
                throw new RpcException("The RPC server is unavailable: " + ex.Message);
            }
            stream = new NetworkStream(socket, true);
            Frames.Write(stream, Encoding.UTF8.GetBytes(iid + "|" + (User ?? "")));
            string reply = Encoding.UTF8.GetString(Frames.Read(stream) ?? new byte[0]);
            if (reply != "OK")
            {
                Dispose();
                throw new RpcException(reply.Length == 0 ? "The RPC server closed the connection." : reply);
            }
        }

        public void Dispose()
        {
            if (stream != null)
                stream.Dispose();
            stream = null;
            socket = null;
        }
    }

    /// <summary>
    /// Serves one interface on a local endpoint: each call's bytes go to the handler with the caller's
    /// identity, and its bytes (or its exception's message) go back.
    /// </summary>
    public class RpcServer : IDisposable
    {
        private readonly Guid iid;
        private readonly string path;
        private readonly Func<string, byte[], byte[]> handler;
        private Socket listener;

        public RpcServer(Guid iid, bool namedPipe, string endpoint, Func<string, byte[], byte[]> handler)
        {
            this.iid = iid;
            this.handler = handler;
            path = Frames.SocketPath(namedPipe, endpoint);
        }

        public void Start()
        {
            if (File.Exists(path))
                File.Delete(path);
            listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            listener.Bind(new UnixEndPoint(path));
            listener.Listen(16);
            new Thread(Accept) { IsBackground = true, Name = "RPC endpoint " + Path.GetFileName(path) }.Start();
        }

        private void Accept()
        {
            while (true)
            {
                Socket client;
                try
                {
                    client = listener.Accept();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(Socket client)
        {
            using (NetworkStream stream = new NetworkStream(client, true))
            {
                try
                {
                    string[] hello = Encoding.UTF8.GetString(Frames.Read(stream) ?? new byte[0]).Split(new[] { '|' }, 2);
                    if (hello.Length != 2 || hello[0] != iid.ToString())
                    {
                        Frames.Write(stream, Encoding.UTF8.GetBytes("ERROR The interface " + hello[0] + " is not served at this endpoint."));
                        return;
                    }
                    string user = hello[1].Length == 0 ? null : hello[1];
                    Frames.Write(stream, Encoding.UTF8.GetBytes("OK"));
                    byte[] request;
                    while ((request = Frames.Read(stream)) != null)
                    {
                        byte[] answer;
                        byte status = 0;
                        try
                        {
                            answer = handler(user, request);
                        }
                        catch (Exception ex)
                        {
                            status = 1;
                            answer = Encoding.UTF8.GetBytes(ex.Message);
                        }
                        byte[] frame = new byte[answer.Length + 1];
                        frame[0] = status;
                        Array.Copy(answer, 0, frame, 1, answer.Length);
                        Frames.Write(stream, frame);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        public void Dispose()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
                if (File.Exists(path))
                    File.Delete(path);
            }
        }
    }
}
