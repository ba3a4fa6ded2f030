// Stand-in for a storage unit's ISS-SERVER app: listens on 127.0.0.1 for AlmedorCommLib connections (frames of a
// 4-byte big-endian length and UTF-8 text; the first names the app) and answers the bridge's JSON requests with
// real state: plug-ins registered by account and password get a key, LUNs are looked up, mirrors progress over
// a set time and finish, and their relations are departed or aborted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace AlmedorStorageUnit
{
    public class StorageUnit
    {
        private class Mirror
        {
            public string lun;
            public DateTime started;
        }

        private readonly string account;
        private readonly string password;
        private readonly HashSet<string> luns;
        private readonly TimeSpan mirrorTime;
        private readonly Dictionary<string, string> keys = new Dictionary<string, string>();
        private readonly Dictionary<string, Mirror> mirrors = new Dictionary<string, Mirror>();
        private readonly TcpListener listener;

        public string SerialNumber { get; }

        public StorageUnit(int port, string account, string password, string[] luns, int mirrorSeconds)
        {
            this.account = account;
            this.password = password;
            this.luns = new HashSet<string>(luns);
            mirrorTime = TimeSpan.FromSeconds(mirrorSeconds);
            SerialNumber = "SU" + port;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: AlmedorStorageUnit port account password [lun,lun...] [mirror seconds]");
                Environment.Exit(2);
            }
            var unit = new StorageUnit(int.Parse(args[0]), args[1], args[2], (args.Length > 3 ? args[3] : "lun-1,lun-2,lun-3,lun-4").Split(','), args.Length > 4 ? int.Parse(args[4]) : 5);
            unit.Start();
            Console.WriteLine("ISS-SERVER {0} listening on {1}", unit.SerialNumber, unit.listener.LocalEndpoint);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    string hello = ReadFrame(stream);
                    if (hello == null || hello.Split('\n')[0] != "ISS-SERVER")
                        return;
                    WriteFrame(stream, "OK");
                    string request;
                    while ((request = ReadFrame(stream)) != null)
                        WriteFrame(stream, Handle(JObject.Parse(request)).ToString(Newtonsoft.Json.Formatting.None));
                }
                catch (IOException)
                {
                }
            }
        }

        private static string ReadFrame(Stream stream)
        {
            byte[] size = ReadBytes(stream, 4);
            if (size == null)
                return null;
            byte[] data = ReadBytes(stream, IPAddress.NetworkToHostOrder(BitConverter.ToInt32(size, 0)));
            return data == null ? null : Encoding.UTF8.GetString(data);
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                if ((n = stream.Read(buffer, read, count - read)) <= 0)
                    return null;
            }
            return buffer;
        }

        private static void WriteFrame(Stream stream, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(data.Length)), 0, 4);
            stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Error numbers as the bridge's ErrorCode has them.
        /// </summary>
        private JObject Handle(JObject request)
        {
            string command = (string)request["command"];
            string plugin = (string)request["plugin_id"] ?? "";
            JObject data = request["data"] as JObject ?? new JObject();
            JObject reply = new JObject { ["command_sn"] = request["command_sn"], ["success"] = false };
            int error;
            lock (this)
            {
                error = Check(command, plugin, (string)request["key"], (string)request["protocol_version"], data, reply);
            }
            if (error != 0)
                reply["error"] = error;
            else
                reply["success"] = true;
            Console.WriteLine("{0} {1} {2}: {3}", SerialNumber, command, data["task_id"] ?? data["source_lun"] ?? plugin, error == 0 ? "ok" : "error " + error);
            return reply;
        }

        private int Check(string command, string plugin, string key, string version, JObject data, JObject reply)
        {
            if (version == null || !version.StartsWith("2."))
                return 8;
            if (command == "register")
            {
                if ((string)data["account"] != account || (string)data["password"] != password)
                    return 1;
                keys[plugin] = Guid.NewGuid().ToString("N");
                reply["dsm_sn"] = SerialNumber;
                reply["key"] = keys[plugin];
                return 0;
            }

            string known;
            if (!keys.TryGetValue(plugin, out known))
                return keys.ContainsValue(key ?? "") ? 4 : 5;
            if (known != key)
                return 5;

            string task = (string)data["task_id"];
            string lun = (string)data["source_lun"];
            Mirror mirror = null;
            if (task != null)
                mirrors.TryGetValue(task, out mirror);
            bool done = mirror != null && DateTime.Now - mirror.started >= mirrorTime;
            switch (command)
            {
                case "connect":
                    if ((string)data["os_type"] != "EvteTo")
                        return 6;
                    return (string)data["os_version"] != "vCenter" ? 7 : 0;
                case "disconnect":
                    return 0;
                case "unregister":
                    keys.Remove(plugin);
                    return 0;
                case "is_lun_supported":
                    return luns.Contains(lun ?? "") ? 0 : 11;
                case "start_mirror":
                    if (mirror != null)
                        return 2;
                    if (!luns.Contains(lun ?? ""))
                        return 11;
                    foreach (Mirror running in mirrors.Values)
                    {
                        if (running.lun == lun)
                            return 9;
                    }
                    mirrors[task] = new Mirror { lun = lun, started = DateTime.Now };
                    return 0;
                case "is_mirror_done":
                    if (mirror == null)
                        return 16;
                    double progress = Math.Min(1.0, (DateTime.Now - mirror.started).TotalSeconds / mirrorTime.TotalSeconds);
                    reply["data"] = new JObject { ["done"] = done, ["progress"] = (int)(progress * 100) };
                    return 0;
                case "depart_relation":
                    if (mirror == null)
                        return 16;
                    if (!done)
                        return 13;
                    mirrors.Remove(task);
                    return 0;
                case "abort_task":
                    if (mirror == null)
                        return 16;
                    if (done)
                        return 17;
                    mirrors.Remove(task);
                    return 0;
                default:
                    return 3;
            }
        }
    }
}
