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
        public static Thread CurrentThread() { return Thread.CurrentThread; }
        public static Thread GetCurrentThread() { return Thread.CurrentThread; }

        /// <summary>Waits on a lock the caller holds, for at most the given milliseconds.</summary>
        public static void WaitOn(object syncRoot, int milliseconds) { Monitor.Wait(syncRoot, milliseconds); }
        public static void Wait(object syncRoot, int milliseconds) { Monitor.Wait(syncRoot, milliseconds); }

        /// <summary>Wakes the threads waiting on the lock; takes the lock for the signal.</summary>
        public static void PulseAll(object syncRoot)
        {
            lock (syncRoot) Monitor.PulseAll(syncRoot);
        }

        public static void NotifyAll(object syncRoot) { PulseAll(syncRoot); }

        public static object Lookup(IDictionary table, object key) { return table[key]; }
        public static void Store(IDictionary table, object key, object value) { table[key] = value; }
        public static bool HasKey(IDictionary table, object key) { return table.Contains(key); }
        public static int CountOf(ICollection table) { return table.Count; }
        public static IEnumerator KeysOf(IDictionary table) { return table.Keys.GetEnumerator(); }

        public static void CopyArray(Array source, int sourceIndex, Array destination, int destinationIndex, int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        public static bool FileExists(string path) { return File.Exists(path); }

        public static string RemoteAddress(Socket socket) { return ((IPEndPoint)socket.RemoteEndPoint).Address.ToString(); }
        public static int RemotePort(Socket socket) { return ((IPEndPoint)socket.RemoteEndPoint).Port; }
        public static int LocalPort(Socket socket) { return ((IPEndPoint)socket.LocalEndPoint).Port; }

        /// <summary>The local address a listening socket is bound to, or this host's first address when bound to any.</summary>
        public static string LocalAddress(Socket socket)
        {
            IPAddress address = ((IPEndPoint)socket.LocalEndPoint).Address;
            if (address.Equals(IPAddress.Any) || address.Equals(IPAddress.IPv6Any)) return Resolve(Dns.GetHostName(), socket.AddressFamily == AddressFamily.InterNetworkV6).ToString();
            return address.ToString();
        }

        /// <summary>The address text of a host name or address.</summary>
        public static string AddressText(string host, bool useIPv6) { return Resolve(host, useIPv6).ToString(); }

        /// <summary>Resolves a host name or address text; IPv6 addresses are taken first when asked, else IPv4.</summary>
        public static IPAddress Resolve(string host, bool useIPv6)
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
        public static string HostName() { return Dns.GetHostName(); }

        /// <summary>Every address of a host name, as text.</summary>
        public static string[] AddressesOf(string host)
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

        public static TextReader ReaderFor(StreamAdapter stream, string charset)
        {
            return new StreamReader((Stream)stream, Encoding.GetEncoding(charset));
        }

        public static TextReader ReaderFor(Stream stream, string charset)
        {
            return new StreamReader(stream, Encoding.GetEncoding(charset));
        }
    }
}
