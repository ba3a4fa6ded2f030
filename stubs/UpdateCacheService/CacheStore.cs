// Stand-in for a probe's update-cache service: the store behind its public and administration
// objects. Cached files are real files <cache location>/<uuid>/<file name>, kept with their SHA1; the
// configuration (cache location, size in MB, log level, proxy, server URL, appliance version,
// caching on or off) is <data folder>/configuration.xml. Submit fetches the URL (file: or http:) in
// the background; moving the cache location moves the files, shrinking it deletes the oldest ones.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Xml.Linq;

namespace UpdateCacheService
{
    public class CachedUpdate
    {
        public string Uuid, Url, FileName, Name, KBs, Version, Architecture, Language, Location, Sha1, Status;
        public long Size;
        public DateTime Cached;
    }

    public class CacheStore
    {
        public static CacheStore Current;

        private readonly string dataFolder;
        private readonly Dictionary<string, CachedUpdate> updates = new Dictionary<string, CachedUpdate>();

        public CacheStore(string dataFolder, string authenticationKey)
        {
            this.dataFolder = dataFolder;
            AuthenticationKey = authenticationKey;
            Directory.CreateDirectory(dataFolder);
            if (IsConfigurationPresent)
            {
                XElement config = XElement.Load(ConfigurationFile);
                Location = (string)config.Element("Location");
                SizeInMBs = (ulong)config.Element("SizeInMBs");
                LogLevel = (int)config.Element("LogLevel");
                Proxy = (string)config.Element("Proxy");
                ServerUrl = (string)config.Element("ServerUrl");
                ApplianceVersion = (string)config.Element("ApplianceVersion");
                CachingEnabled = (bool)config.Element("CachingEnabled");
                Load();
            }
        }

        public string AuthenticationKey { get; private set; }
        public string Location { get; private set; }
        public ulong SizeInMBs { get; private set; }
        public int LogLevel { get; private set; }
        public string Proxy { get; private set; }
        public string ServerUrl { get; private set; }
        public string ApplianceVersion { get; private set; }
        public bool CachingEnabled { get; private set; }
        public bool Relocating { get; private set; }

        // Statistics of the last changes: relocation (null: none yet), allocation, failed and deleted files.
        public bool? Relocated { get; private set; }
        public string RelocationMessage { get; private set; }
        public bool AllocationChanged { get; private set; }
        public string AllocationMessage { get; private set; }
        public ulong FailedFiles { get; private set; }
        public int DeletedFiles { get; private set; }
        public ulong DeletedBytes { get; private set; }

        private string ConfigurationFile
        {
            get { return Path.Combine(dataFolder, "configuration.xml"); }
        }

        public bool IsConfigurationPresent
        {
            get { return File.Exists(ConfigurationFile); }
        }

        public List<CachedUpdate> Updates
        {
            get { lock (updates) return updates.Values.ToList(); }
        }

        public CachedUpdate Find(string uuid)
        {
            lock (updates)
            {
                CachedUpdate update;
                return updates.TryGetValue(uuid, out update) ? update : null;
            }
        }

        public ulong UsedBytes
        {
            get { return (ulong)Updates.Where(u => u.Status == "Cached").Sum(u => u.Size); }
        }

        /// <summary>
        /// The cached files found in the cache location.
        /// </summary>
        private void Load()
        {
            if (!Directory.Exists(Location))
                return;
            foreach (string folder in Directory.GetDirectories(Location))
            {
                string file = Directory.GetFiles(folder).FirstOrDefault();
                if (file != null)
                {
                    FileInfo info = new FileInfo(file);
                    updates[Path.GetFileName(folder)] = new CachedUpdate
                    {
                        Uuid = Path.GetFileName(folder), FileName = info.Name, Location = Location, Size = info.Length,
                        Sha1 = Sha1Of(file), Status = "Cached", Cached = info.LastWriteTimeUtc
                    };
                }
            }
        }

        public bool SetConfiguration(string location, ulong sizeInMBs, int logLevel, string proxy, string serverUrl, string applianceVersion, out string errorMessage)
        {
            errorMessage = null;
            if (string.IsNullOrEmpty(location) || !Path.IsPathRooted(location))
                errorMessage = "The cache location must be a full path.";
            else if (sizeInMBs == 0)
                errorMessage = "The cache size must be at least 1 MB.";
            if (errorMessage != null)
                return false;
            lock (this)
            {
                string oldLocation = Location;
                ulong oldSize = SizeInMBs;
                bool first = !IsConfigurationPresent;
                Location = location;
                SizeInMBs = sizeInMBs;
                LogLevel = logLevel;
                Proxy = proxy;
                ServerUrl = serverUrl;
                ApplianceVersion = applianceVersion;
                if (first)
                    CachingEnabled = true;
                Save();
                Directory.CreateDirectory(location);
                if (oldLocation != null && !string.Equals(Path.GetFullPath(oldLocation), Path.GetFullPath(location)))
                    Relocate(oldLocation, location);
                if (!first && oldSize != sizeInMBs)
                {
                    AllocationChanged = true;
                    AllocationMessage = "The cache allocation changed from " + oldSize + " MB to " + sizeInMBs + " MB.";
                    Shrink();
                }
            }
            return true;
        }

        public bool EnableCaching(bool enable, out string errorMessage)
        {
            if (!IsConfigurationPresent)
            {
                errorMessage = "The cache is not configured.";
                return false;
            }
            errorMessage = null;
            CachingEnabled = enable;
            Save();
            return true;
        }

        private void Save()
        {
            new XElement("Configuration",
                new XElement("Location", Location), new XElement("SizeInMBs", SizeInMBs), new XElement("LogLevel", LogLevel),
                new XElement("Proxy", Proxy ?? ""), new XElement("ServerUrl", ServerUrl ?? ""),
                new XElement("ApplianceVersion", ApplianceVersion ?? ""), new XElement("CachingEnabled", CachingEnabled)).Save(ConfigurationFile);
        }

        private void Relocate(string from, string to)
        {
            Relocating = true;
            try
            {
                foreach (CachedUpdate update in Updates.Where(u => u.Status == "Cached"))
                {
                    string target = Path.Combine(to, update.Uuid);
                    Directory.CreateDirectory(target);
                    File.Move(Path.Combine(from, update.Uuid, update.FileName), Path.Combine(target, update.FileName));
                    Directory.Delete(Path.Combine(from, update.Uuid), true);
                    update.Location = to;
                }
                Relocated = true;
                RelocationMessage = "The cache moved from " + from + " to " + to + ".";
            }
            catch (Exception ex)
            {
                Relocated = false;
                RelocationMessage = "The cache could not be moved to " + to + ": " + ex.Message;
            }
            finally
            {
                Relocating = false;
            }
        }

        /// <summary>
        /// Deletes the oldest cached files until the rest fit the allocation.
        /// </summary>
        private void Shrink()
        {
            foreach (CachedUpdate update in Updates.Where(u => u.Status == "Cached").OrderBy(u => u.Cached))
            {
                if (UsedBytes <= SizeInMBs * 1024 * 1024)
                    break;
                Directory.Delete(Path.Combine(update.Location, update.Uuid), true);
                lock (updates)
                    updates.Remove(update.Uuid);
                DeletedFiles++;
                DeletedBytes += (ulong)update.Size;
            }
        }

        public void Submit(string uuid, string url, string fileName, string name, string sizeNeededInBytes, string kbs, string version,
            string architecture, string language, bool recache)
        {
            if (!CachingEnabled)
                throw new InvalidOperationException("Caching is not enabled.");
            CachedUpdate update;
            lock (updates)
            {
                update = Find(uuid);
                if (update != null && (update.Status == "Downloading" || update.Status == "Cached" && !recache))
                    return;
                update = new CachedUpdate
                {
                    Uuid = uuid, Url = url, FileName = fileName, Name = name, KBs = kbs, Version = version, Architecture = architecture,
                    Language = language, Location = Location, Status = "Downloading"
                };
                updates[uuid] = update;
            }
            long needed = long.Parse(string.IsNullOrEmpty(sizeNeededInBytes) ? "0" : sizeNeededInBytes);
            new Thread(() => Fetch(update, needed)) { IsBackground = true }.Start();
        }

        private void Fetch(CachedUpdate update, long needed)
        {
            string folder = Path.Combine(update.Location, update.Uuid);
            try
            {
                if (UsedBytes + (ulong)needed > SizeInMBs * 1024 * 1024)
                    throw new IOException("The cache is full.");
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, update.FileName);
                using (WebClient client = new WebClient())
                {
                    if (!string.IsNullOrEmpty(Proxy))
                        client.Proxy = new WebProxy(Proxy);
                    client.DownloadFile(update.Url, file + ".part");
                }
                File.Delete(file);
                File.Move(file + ".part", file);
                update.Size = new FileInfo(file).Length;
                update.Sha1 = Sha1Of(file);
                update.Cached = DateTime.UtcNow;
                update.Status = "Cached";
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Caching {0} from {1} failed: {2}", update.Uuid, update.Url, ex.Message);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                update.Status = "Failed";
                FailedFiles++;
            }
        }

        private static string Sha1Of(string file)
        {
            using (SHA1 sha1 = SHA1.Create())
            using (FileStream stream = File.OpenRead(file))
            {
                return BitConverter.ToString(sha1.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
