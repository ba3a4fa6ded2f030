using System;
using System.Security.Cryptography;
using System.Text;

namespace CloudStorage2
{
    /// <summary>The node id of this machine (the "NodeID" setting and the licence messages).</summary>
    internal static class SystemInfo2
    {
        public static string GetNodeId()
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()));
                StringBuilder id = new StringBuilder();
                for (int i = 0; i < 8; i++) id.Append(hash[i].ToString("X2"));
                return id.ToString();
            }
        }

        public static string NodeId() { return GetNodeId(); }
    }

    /// <summary>The async components' name for the node id.</summary>
    internal static class SystemInfo
    {
        public static string NodeId() { return SystemInfo2.GetNodeId(); }
    }
}
