using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace Daldevel.Protocols
{
    /// <summary>
    /// Result codes of the protocol layer; the agent also answers with the raw codes -3004 (key
    /// already added), -30 (format not supported) and -32 (bad password).
    /// </summary>
    public enum CompletionCode
    {
        Success = 0,
        Failure = -1,
        UnsupportedFormat = -30,
        BadPassword = -32,
        AlreadyAdded = -3004,
    }

    public enum LogType
    {
        Debug,
        Info,
        Warning,
        Error,
        KeyUsed,
    }

    public delegate SecretString NeedKeyPasswordHandler(string fileName, string hostName);

    public delegate void AgentLogHandler(object sender, LogType type, string message);

    /// <summary>
    /// A secret (password, passphrase) handed to the protocol layer.
    /// </summary>
    public sealed class SecretString
    {
        private readonly char[] value;

        public SecretString(string value)
        {
            this.value = (value ?? string.Empty).ToCharArray();
        }

        public int Length => value.Length;

        public override string ToString()
        {
            return new string(value);
        }
    }

    /// <summary>
    /// The client's SSH key agent: it holds the private keys loaded into it (parsed by the SSH
    /// library, so their format and passphrase are checked) for the SSH terminals to authenticate
    /// with; a key is known by its public key.
    /// </summary>
    public static class DAgent
    {
        private static readonly List<Key> keys = new List<Key>();
        private static bool created;

        public static event NeedKeyPasswordHandler NeedKeyPassword;

        public static event AgentLogHandler Log;

        public static bool IsRunning { get; private set; }

        public static void Create()
        {
            created = true;
        }

        public static void Start()
        {
            IsRunning = created;
            OnLog(LogType.Info, IsRunning ? "Key agent started" : "Key agent not created");
        }

        public static void Stop()
        {
            IsRunning = false;
            OnLog(LogType.Info, "Key agent stopped");
        }

        public static void Release()
        {
            lock (keys)
            {
                keys.Clear();
            }

            created = false;
        }

        public static CompletionCode AddKeyFromFile(string fileName, SecretString password)
        {
            return Add(File.ReadAllText(fileName), fileName, Path.GetFileName(fileName), password);
        }

        public static CompletionCode AddKeyFromText(string data, string name, SecretString password)
        {
            return Add(data, null, name, password);
        }

        public static Key[] GetKeyList()
        {
            lock (keys)
            {
                return keys.ToArray();
            }
        }

        public static void RemoveAllKeys()
        {
            lock (keys)
            {
                keys.Clear();
            }
        }

        public static void RemoveKey(Key key)
        {
            lock (keys)
            {
                keys.RemoveAll(k => k.Fingerprint == key?.Fingerprint);
            }
        }

        /// <summary>
        /// The keys an SSH client of this process authenticates with, each use logged as KeyUsed.
        /// </summary>
        public static PrivateKeyFile[] UseKeys(string hostName)
        {
            var list = GetKeyList();
            foreach (var key in list)
            {
                OnLog(LogType.KeyUsed, string.Format("{0} ({1}) offered to {2}", key.Name, key.Fingerprint, hostName));
            }

            return list.Select(k => k.PrivateKey).ToArray();
        }

        private static CompletionCode Add(string data, string path, string name, SecretString password)
        {
            if (!IsRunning)
            {
                return CompletionCode.Failure;
            }

            PrivateKeyFile privateKey;
            try
            {
                privateKey = Parse(data, password);
            }
            catch (SshPassPhraseNullOrEmptyException)
            {
                var asked = NeedKeyPassword?.Invoke(path, name);
                if (asked == null)
                {
                    return CompletionCode.BadPassword;
                }

                try
                {
                    privateKey = Parse(data, asked);
                }
                catch (Exception ex) when (ex is SshException || ex is CryptographicException || ex is ArgumentException || ex is InvalidOperationException)
                {
                    return CompletionCode.BadPassword;
                }
            }
            catch (Exception ex) when (ex is SshException || ex is CryptographicException || ex is ArgumentException || ex is InvalidOperationException)
            {
                // An encrypted key that does not open with the password given is a bad password;
                // text that is no key at all is a format the agent does not know.
                return password != null && IsKeyText(data) ? CompletionCode.BadPassword : CompletionCode.UnsupportedFormat;
            }

            var key = new Key(privateKey, path, name);
            lock (keys)
            {
                if (keys.Any(k => k.Fingerprint == key.Fingerprint))
                {
                    return CompletionCode.AlreadyAdded;
                }

                keys.Add(key);
            }

            OnLog(LogType.Info, string.Format("Key added: {0} {1}", key.Name, key.Fingerprint));
            return CompletionCode.Success;
        }

        private static PrivateKeyFile Parse(string data, SecretString password)
        {
            using (var stream = new MemoryStream(Encoding.ASCII.GetBytes(data ?? string.Empty)))
            {
                return password == null ? new PrivateKeyFile(stream) : new PrivateKeyFile(stream, password.ToString());
            }
        }

        private static bool IsKeyText(string data)
        {
            return data != null && data.Contains("PRIVATE KEY");
        }

        private static void OnLog(LogType type, string message)
        {
            Log?.Invoke(typeof(DAgent), type, message);
        }

        /// <summary>
        /// A key held by the agent.
        /// </summary>
        public sealed class Key
        {
            internal Key(PrivateKeyFile privateKey, string path, string name)
            {
                PrivateKey = privateKey;
                Path = path;
                Name = name;
                var hostKey = privateKey.HostKeyAlgorithms.First();
                Algorithm = hostKey.Name;
                using (var md5 = MD5.Create())
                {
                    Fingerprint = string.Join(":", md5.ComputeHash(hostKey.Data).Select(b => b.ToString("x2")));
                }
            }

            public string Path { get; }

            public string Name { get; }

            public string Algorithm { get; }

            public string Fingerprint { get; }

            internal PrivateKeyFile PrivateKey { get; }
        }
    }
}
