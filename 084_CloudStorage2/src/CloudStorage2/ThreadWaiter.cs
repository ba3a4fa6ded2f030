using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CloudStorage2
{
    /// <summary>
    /// Monitor waits and signals, the current thread, keyed-table access, array copies, socket
    /// addresses and host resolution, and text readers over the engine's streams.
    /// </summary>
    internal static class ThreadWaiter
    {
        public static Thread C() { return Thread.CurrentThread; }
        public static Thread GetCurrentThread() { return Thread.CurrentThread; }

        /// <summary>Waits on a lock the caller holds, for at most the given milliseconds.</summary>
        public static void v(object syncRoot, int milliseconds) { Monitor.Wait(syncRoot, milliseconds); }
        public static void Wait(object syncRoot, int milliseconds) { Monitor.Wait(syncRoot, milliseconds); }

        /// <summary>Wakes the threads waiting on the lock; takes the lock for the signal.</summary>
        public static void b(object syncRoot)
        {
            lock (syncRoot) Monitor.PulseAll(syncRoot);
        }

        public static void NotifyAll(object syncRoot) { b(syncRoot); }

        public static object Q(IDictionary table, object key) { return table[key]; }
        public static void S(IDictionary table, object key, object value) { table[key] = value; }
        public static bool a(IDictionary table, object key) { return table.Contains(key); }
        public static int t(ICollection table) { return table.Count; }
        public static IEnumerator W(IDictionary table) { return table.Keys.GetEnumerator(); }

        public static void R(Array source, int sourceIndex, Array destination, int destinationIndex, int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        public static bool E(string path) { return File.Exists(path); }

        public static string i(Socket socket) { return ((IPEndPoint)socket.RemoteEndPoint).Address.ToString(); }
        public static int u(Socket socket) { return ((IPEndPoint)socket.RemoteEndPoint).Port; }
        public static int l(Socket socket) { return ((IPEndPoint)socket.LocalEndPoint).Port; }

        /// <summary>The local address a listening socket is bound to, or this host's first address when bound to any.</summary>
        public static string M(Socket socket)
        {
            IPAddress address = ((IPEndPoint)socket.LocalEndPoint).Address;
            if (address.Equals(IPAddress.Any) || address.Equals(IPAddress.IPv6Any)) return y(Dns.GetHostName(), socket.AddressFamily == AddressFamily.InterNetworkV6).ToString();
            return address.ToString();
        }

        /// <summary>The address text of a host name or address.</summary>
        public static string M(string host, bool useIPv6) { return y(host, useIPv6).ToString(); }

        /// <summary>Resolves a host name or address text; IPv6 addresses are taken first when asked, else IPv4.</summary>
        public static IPAddress y(string host, bool useIPv6)
        {
            IPAddress address;
            if (IPAddress.TryParse(host, out address)) return address;
            IPAddress[] addresses = Dns.GetHostAddresses(host);
            AddressFamily wanted = useIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
            foreach (IPAddress candidate in addresses) if (candidate.AddressFamily == wanted) return candidate;
            if (addresses.Length == 0) throw new SocketException((int)SocketError.HostNotFound);
            return addresses[0];
        }

        /// <summary>This machine's host name.</summary>
        public static string y() { return Dns.GetHostName(); }

        /// <summary>Every address of a host name, as text.</summary>
        public static string[] Q(string host)
        {
            IPAddress[] addresses = Dns.GetHostAddresses(host);
            string[] result = new string[addresses.Length];
            for (int i = 0; i < addresses.Length; i++) result[i] = addresses[i].ToString();
            return result;
        }

        public static TextReader CreateReader(StreamAdapter stream, Encoding encoding)
        {
            return new StreamReader((Stream)stream, encoding);
        }

        public static TextReader J(StreamAdapter stream, string charset)
        {
            return new StreamReader((Stream)stream, Encoding.GetEncoding(charset));
        }

        public static TextReader J(Stream stream, string charset)
        {
            return new StreamReader(stream, Encoding.GetEncoding(charset));
        }
    }
}
