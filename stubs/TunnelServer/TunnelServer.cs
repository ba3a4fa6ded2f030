// Stand-in for the remote-control tunnel server and the technician's end of a tunnel (neither is part of
// the code base). A technician's program connects to the client port on 127.0.0.1; each connection is a
// session that the target (the agent, 066) relays to its local application.
//   https <http port> <client port>: the HTTPS relay at http://127.0.0.1:<http port>/tunnel/ that the
//       target polls (HttpServerConnection of 036): a session starts with OPEN, the technician's bytes
//       go as SEND, its end as CLOSE; the target's SEND and CLOSE go back to the technician.
//   udp <udp port> <client port> <target address:port> <key> [drop N]: the client's UDP end, the one the
//       UI names to the target as its end point (127.0.0.1:<udp port>), speaking 036's encrypted,
//       acknowledged packets with the key; "drop N" loses the Nth SEND datagram that comes from the
//       target, so that the target's acknowledgement monitor resends it.
// Both run until Enter is pressed (or standard input ends).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using dradaria.agent.module.tunnel_common.ack;
using dradaria.agent.module.tunnel_common.encryption;
using dradaria.agent.module.tunnel_common.http;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_common.udp;
using dradaria.agent.module.tunnel_common.util;
using tunnel_common.src.net.tunnel.ack;

namespace TunnelServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            IDisposable server;
            if (args.Length == 3 && args[0] == "https")
            {
                server = new HttpsRelay(int.Parse(args[1]), int.Parse(args[2]));
            }
            else if ((args.Length == 5 || args.Length == 7) && args[0] == "udp")
            {
                string[] target = args[3].Split(':');
                server = new UdpClientEnd(int.Parse(args[1]), int.Parse(args[2]), new IPEndPoint(IPAddress.Parse(target[0]), int.Parse(target[1])),
                    args[4], args.Length == 7 ? int.Parse(args[6]) : 0);
            }
            else
            {
                Console.Error.WriteLine("usage: TunnelServer.exe https <http port> <client port> | udp <udp port> <client port> <target address:port> <key> [drop N]");
                return 2;
            }
            Console.WriteLine("Tunnel server ready: " + string.Join(" ", args));
            Console.In.ReadLine();
            server.Dispose();
            return 0;
        }

        internal static TcpListener Listen(int port, Action<TcpClient> accepted)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        accepted(listener.AcceptTcpClient());
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        internal static string NewSessionUUID()
        {
            return TunnelData.GenerateCompleteSessionUUID(Guid.NewGuid().ToString(), Guid.NewGuid().ToString());
        }
    }

    /// <summary>
    /// The HTTPS relay: holds the packets of the technician's sessions until the target's next request
    /// (a keep-alive waits up to a second for one) and hands the target's packets to the sessions.
    /// </summary>
    public sealed class HttpsRelay : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly TcpListener clients;
        private readonly Queue<TunnelData> pending = new Queue<TunnelData>();
        private readonly Dictionary<string, TcpClient> sessions = new Dictionary<string, TcpClient>();
        private readonly TunnelDataUtil tunnelDataUtil = new TunnelDataUtil();

        public HttpsRelay(int httpPort, int clientPort)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + httpPort + "/tunnel/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            clients = Program.Listen(clientPort, Open);
        }

        private void Open(TcpClient client)
        {
            Session session = new Session(Program.NewSessionUUID());
            lock (pending)
            {
                sessions[session.SessionUUID] = client;
                Enqueue(new TunnelData { Method = TunnelData.OPEN, CompleteSessionUUID = session.SessionUUID });
            }
            new Thread(() =>
            {
                byte[] buffer = new byte[TunnelConstants.BUFSIZE_HTTP];
                try
                {
                    int read;
                    while ((read = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (pending)
                        {
                            Enqueue(tunnelDataUtil.createSendTunnelData(SupportClass.ToSByteArray(buffer), read, session));
                        }
                    }
                }
                catch (Exception)
                {
                }
                lock (pending)
                {
                    if (sessions.Remove(session.SessionUUID))
                    {
                        Enqueue(tunnelDataUtil.createCloseTunnelData(session));
                    }
                }
                client.Close();
            }) { IsBackground = true }.Start();
        }

        private void Enqueue(TunnelData tunnelData)
        {
            pending.Enqueue(tunnelData);
            Monitor.PulseAll(pending);
        }

        private void Serve()
        {
            while (listener.IsListening)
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
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                TunnelData received = new TunnelData(SupportClass.ToSByteArray(body.ToArray()));
                List<TunnelData> answer = new List<TunnelData>();
                lock (pending)
                {
                    TcpClient client;
                    sessions.TryGetValue(received.CompleteSessionUUID, out client);
                    if (received.Method == TunnelData.SEND && client != null)
                    {
                        byte[] data = SupportClass.ToByteArray(received.Buffer);
                        client.GetStream().Write(data, 0, data.Length);
                    }
                    else if (received.Method == TunnelData.CLOSE && client != null)
                    {
                        sessions.Remove(received.CompleteSessionUUID);
                        client.Close();
                    }
                    else if (received.Method == TunnelData.KEEP_ALIVE && pending.Count == 0)
                    {
                        Monitor.Wait(pending, 1000);
                    }
                    answer.AddRange(pending);
                    pending.Clear();
                }
                byte[] bytes = ToByteArray(answer);
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Tunnel server: " + ex.Message);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }

        /// <summary>
        /// The answer's packets as HttpResponseWrapper.parse reads them: each a 4-byte big-endian length and its bytes.
        /// </summary>
        private static byte[] ToByteArray(List<TunnelData> tunnelDataList)
        {
            MemoryStream content = new MemoryStream();
            foreach (TunnelData tunnelData in tunnelDataList)
            {
                byte[] packet = SupportClass.ToByteArray(tunnelData.toByteArray());
                content.Write(new byte[] { (byte)(packet.Length >> 24), (byte)(packet.Length >> 16), (byte)(packet.Length >> 8), (byte)packet.Length }, 0, 4);
                content.Write(packet, 0, packet.Length);
            }
            return content.ToArray();
        }

        public void Dispose()
        {
            clients.Stop();
            listener.Close();
            lock (pending)
            {
                foreach (TcpClient client in sessions.Values)
                {
                    client.Close();
                }
                sessions.Clear();
            }
        }
    }

    /// <summary>
    /// The client's UDP end: its packets go out through a link socket (the end point the target knows),
    /// which can lose one SEND datagram of the target's on the way in.
    /// </summary>
    public sealed class UdpClientEnd : IImplCommon, IDisposable
    {
        private readonly UdpClient link;
        private readonly UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private readonly IPEndPoint target;
        private readonly UDPCommonUtil udpCommonUtil;
        private readonly AckManager ackManager;
        private readonly TcpListener clients;
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly TunnelDataUtil tunnelDataUtil = new TunnelDataUtil();
        private int dropNth;

        public UdpClientEnd(int udpPort, int clientPort, IPEndPoint target, string key, int dropNth)
        {
            this.target = target;
            this.dropNth = dropNth;
            link = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
            TunnelLogger logger = new TunnelLogger(log4net.LogManager.GetLogger(typeof(UdpClientEnd)));
            Encryption encryption = new Encryption(SupportClass.ToByteArray(key), EcncryptionConstants.NUMBER_OF_BITS_FOR_ENC);
            udpCommonUtil = new UDPCommonUtil(socket, (IPEndPoint) link.Client.LocalEndPoint, encryption.TunnelDataEncryptor, logger);
            ackManager = new AckManager(udpCommonUtil, logger);
            new Thread(Forward) { IsBackground = true }.Start();
            new Thread(Receive) { IsBackground = true }.Start();
            clients = Program.Listen(clientPort, Open);
        }

        private void Forward()
        {
            IPEndPoint own = (IPEndPoint) socket.Client.LocalEndPoint;
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] datagram = link.Receive(ref from);
                    if (from.Equals(own))
                    {
                        link.Send(datagram, datagram.Length, target);
                    }
                    else if (!(IsSend(datagram) && --dropNth == 0))
                    {
                        link.Send(datagram, datagram.Length, own);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The method is the third line of the packet's plain-text header.</summary>
        private static bool IsSend(byte[] datagram)
        {
            string[] header = new StreamReader(new MemoryStream(datagram)).ReadToEnd().Split(new[] { "\r\n" }, 4, StringSplitOptions.None);
            return header.Length > 3 && header[2] == TunnelData.SEND.ToString();
        }

        private void Open(TcpClient client)
        {
            Session session = new Session(Program.NewSessionUUID());
            session.Socket = client;
            lock (sessions)
            {
                sessions[session.SessionUUID] = session;
            }
            Send(new TunnelData { Method = TunnelData.OPEN, CompleteSessionUUID = session.SessionUUID });
            AckByteReceiver receiver = new AckByteReceiver(client.GetStream(), ackManager.getSentPacketsMonitor().SentPackets, udpCommonUtil);
            receiver.register1(new AckByteReceiverObserver(receiver, session, this));
            udpCommonUtil.getThreadPool.forceCommand(receiver);
        }

        private void Receive()
        {
            try
            {
                while (true)
                {
                    TunnelData received = udpCommonUtil.receiveData(ackManager);
                    Session session;
                    lock (sessions)
                    {
                        sessions.TryGetValue(received.CompleteSessionUUID, out session);
                    }
                    if (session == null || (received.Method != TunnelData.SEND && received.Method != TunnelData.CLOSE))
                    {
                        continue;
                    }
                    session.putData(received);
                    while (!session.Closed && session.hasNextTunnelData())
                    {
                        TunnelData next = session.NextTunnelData;
                        if (next.Method == TunnelData.CLOSE)
                        {
                            End(session);
                            break;
                        }
                        byte[] data = SupportClass.ToByteArray(next.Buffer);
                        session.Socket.GetStream().Write(data, 0, data.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Send(TunnelData tunnelData)
        {
            ackManager.recordSentPacket(tunnelData);
            udpCommonUtil.sendDataEncrypted(tunnelData);
        }

        public void createResponse(sbyte[] buffer, int dataSize, Session session)
        {
            Send(tunnelDataUtil.createSendTunnelData(buffer, dataSize, session));
        }

        public void endAllSession(Session session)
        {
            if (!session.Closed)
            {
                End(session);
                Send(tunnelDataUtil.createCloseTunnelData(session));
            }
        }

        private void End(Session session)
        {
            session.close();
            session.Socket.Close();
            lock (sessions)
            {
                sessions.Remove(session.SessionUUID);
            }
        }

        public void Dispose()
        {
            clients.Stop();
            udpCommonUtil.getThreadPool.shutdown();
            link.Close();
            socket.Close();
        }
    }
}
