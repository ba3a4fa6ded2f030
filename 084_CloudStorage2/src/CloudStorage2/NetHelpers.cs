/*
 * Static helpers for async yielding and delays, concurrent and lock-guarded dictionary access, DNS
 * lookups, socket endpoint details, Unix-time milliseconds and text readers. Most lookups fall
 * back to defaults such as "", 0 or default(V) instead of throwing. ResolveAddress is the
 * exception: it reports failures as CodecException. The Sync helpers lock the dictionary's
 * SyncRoot, so they coordinate only with other code that locks the same object.
 */
namespace CloudStorage2
{
    internal sealed class NetHelpers
    {
        public async static System.Threading.Tasks.Task YieldAsync(object secobj)
        {
            await System.Threading.Tasks.Task.Yield();
        }

        public static System.Threading.Tasks.Task DelayMilliseconds(object secobj, int milliseconds)
        {
            return System.Threading.Tasks.Task.Delay(milliseconds);
        }

        public static void NoOp(object secobj)
        {
        }

        /// <summary>
        /// Returns default(V) boxed, such as null or 0, when the key is absent, so a stored default
        /// value looks the same as a missing key.
        /// </summary>
        public static object GetDictionaryValue<K, V>(System.Collections.Concurrent.ConcurrentDictionary<K, V> dict, K key)
        {
            V value;
            value = default(V);
            dict.TryGetValue(key, out value);

            return value;
        }

        /// <summary>
        /// Indexer assignment adds a new key or overwrites the value of an existing one.
        /// </summary>
        public static void SetDictionaryValue<K, V>(System.Collections.Concurrent.ConcurrentDictionary<K, V> dict, K key, V value)
        {
            dict[key] = value;
        }

        /// <summary>
        /// 621355968000000000 is the tick count at the Unix epoch; a tick is 100 ns, so dividing
        /// the difference by 10000 gives milliseconds.
        /// </summary>
        public static long UnixTimeMilliseconds()
        {
            var d = (System.DateTime.UtcNow.Ticks - 621355968000000000L) / 10000;

            return d;
        }

        public static void CopyBytes(byte[] src, int srcOffset, byte[] dst, int dstOffset, int count)
        {
            System.Array.Copy(src, srcOffset, dst, dstOffset, count);
        }

        public static System.Threading.Thread GetCurrentThread()
        {
            return System.Threading.Thread.CurrentThread;
        }

        public static string GetHostName()
        {
            return System.Net.Dns.GetHostName();
        }

        public static bool IsIPv6(System.Net.IPAddress ipaddr)
        {
            return ipaddr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6;
        }

        /// <summary>
        /// DNS errors are rethrown wrapped in CodecException. The method returns the first address
        /// of the requested family, in the order DNS returned them; if none matches, it throws
        /// CodecException with code 0 naming the host and the family.
        /// </summary>
        public static System.Net.IPAddress ResolveAddress(string hostName, bool ipv6)
        {
            System.Net.IPAddress[] ips = null;

            try
            {
                ips = System.Net.Dns.GetHostAddresses(hostName);
            }
            catch (System.Exception e)
            {
                throw new CodecException(e);
            }

            for (int i = 0; i < ips.Length; i++)
            {
                if (ipv6 && IsIPv6(ips[i]))
                {
                    return ips[i];
                }
                else if (!ipv6 && !IsIPv6(ips[i]))
                {
                    return ips[i];
                }
            }

            throw new CodecException(0, "Could not detect an IPv" + (ipv6 ? "6" : "4") + " address for hostname \"" + hostName + "\".");
        }


        public static string ResolveAddressText(string hostName, bool ipv6)
        {
            return ResolveAddress(hostName, ipv6).ToString();
        }

        /// <summary>
        /// Never throws on lookup failure: an exception or an empty result both give a one-element
        /// array holding "", so callers always get at least one entry.
        /// </summary>
        public static string[] ResolveAllAddresses(string hostName)
        {
            string[] list = { "" };

            try
            {
                System.Net.IPAddress[] ips = null;
                ips = System.Net.Dns.GetHostAddresses(hostName);
                if (ips.Length != 0) list = new string[ips.Length];
                for (int i = 0; i < ips.Length; i++)
                {
                    list[i] = ips[i].ToString();
                }
            }
            catch (System.Exception)
            {
                list = new string[] { "" };
            }

            return list;
        }

        /// <summary>
        /// Each helper locks SyncRoot for a single access, so SyncContains followed by SyncGet is
        /// two separate locked steps, not one.
        /// </summary>
        public static object SyncGet(System.Collections.IDictionary dict, object key)
        {
            lock (dict.SyncRoot)
                return dict[key];
        }

        public static void SyncSet(System.Collections.IDictionary dict, object key, object val)
        {
            lock (dict.SyncRoot)
                dict[key] = val;
        }

        public static bool SyncContains(System.Collections.IDictionary dict, object key)
        {
            lock (dict.SyncRoot)
                return dict.Contains(key);
        }

        /// <summary>
        /// A Hashtable is cloned first, so its keys can be enumerated while the original changes;
        /// the clone is shallow, so keys and values are shared. Other dictionary types are
        /// enumerated directly.
        /// </summary>
        public static System.Collections.IEnumerator SnapshotEnumerator(System.Collections.IDictionary dict)
        {
            if (dict is System.Collections.Hashtable)
            {
                dict = (System.Collections.IDictionary)((System.Collections.Hashtable)dict).Clone();
            }
            return GetEnumerator(dict.Keys);
        }

        public static System.Collections.IEnumerator GetEnumerator(System.Collections.ICollection col)
        {
            return col.GetEnumerator();
        }

        public static int SyncCount(System.Collections.IDictionary dict)
        {
            return dict.Count;
        }

        /// <summary>
        /// A null socket, or one with no local endpoint yet, gives 0; otherwise the endpoint is
        /// cast to IPEndPoint.
        /// </summary>
        public static int GetLocalPort(System.Net.Sockets.Socket s)
        {
            if (s == null)
            {
                return 0;
            }
            if (s.LocalEndPoint == null)
            {
                return 0;
            }

            return ((System.Net.IPEndPoint)s.LocalEndPoint).Port;
        }
        /// <summary>
        /// Same checks as GetLocalPort, but returns "" where that method returns 0.
        /// </summary>
        public static string GetLocalAddress(System.Net.Sockets.Socket s)
        {
            if (s == null)
            {
                return "";
            }
            if (s.LocalEndPoint == null)
            {
                return "";
            }

            return ((System.Net.IPEndPoint)s.LocalEndPoint).Address.ToString();
        }

        /// <summary>
        /// A null or unconnected socket gives "".
        /// </summary>
        public static string GetRemoteAddress(System.Net.Sockets.Socket s)
        {
            if (s == null || s.RemoteEndPoint == null)
            {
                return "";
            }

            return ((System.Net.IPEndPoint)s.RemoteEndPoint).Address.ToString();
        }

        public static int GetRemotePort(System.Net.Sockets.Socket s)
        {
            if (s == null || s.RemoteEndPoint == null)
            {
                return 0;
            }

            return ((System.Net.IPEndPoint)s.RemoteEndPoint).Port;
        }

        /// <summary>
        /// Any exception while building or checking the LocalFileInfo counts as invalid.
        /// </summary>
        public static bool IsValidFormat(string text)
        {
            try
            {
                return new LocalFileInfo(text).IsValid();
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// If Encoding.GetEncoding does not know the charset, or anything else throws, the reader
        /// falls back to StreamReader's default UTF-8 decoding.
        /// </summary>
        public static System.IO.TextReader CreateTextReader(ContentStream s, string charset)
        {
            try
            {
                return new System.IO.StreamReader((System.IO.Stream)s, System.Text.Encoding.GetEncoding(charset));
            }
            catch
            {
                return new System.IO.StreamReader((System.IO.Stream)s);
            }
        }
    }
}
