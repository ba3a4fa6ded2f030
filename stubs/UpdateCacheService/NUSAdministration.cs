// Stand-in for the administration remoting object of a probe's update-cache service (namespace
// NUSAdministration), served on ipc://NUSAdmin/Administration over the store of CacheStore.Current.
using System;
using UpdateCacheService;

namespace NUSAdministration
{
    public class Administration : MarshalByRefObject
    {
        private static CacheStore Store
        {
            get { return CacheStore.Current; }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Hello()
        {
        }

        public bool IsConfigurationPresent()
        {
            return Store.IsConfigurationPresent;
        }

        public void GetConfiguration(out string cacheLocation, out UInt64 cacheSize, out int logLevel, out string proxy, out string sisServerUrl, out string applianceVersion)
        {
            cacheLocation = Store.Location;
            cacheSize = Store.SizeInMBs;
            logLevel = Store.LogLevel;
            proxy = Store.Proxy;
            sisServerUrl = Store.ServerUrl;
            applianceVersion = Store.ApplianceVersion;
        }

        public bool SetConfiguration(string cacheLocation, UInt64 cacheSize, int logLevel, string proxy, string sisServerUrl, string applianceVersion, out string errorMessage)
        {
            return Store.SetConfiguration(cacheLocation, cacheSize, logLevel, proxy, sisServerUrl, applianceVersion, out errorMessage);
        }

        public bool IsCachingEnabled()
        {
            return Store.CachingEnabled;
        }

        public bool EnableCaching(bool enable, out string errorMessage)
        {
            return Store.EnableCaching(enable, out errorMessage);
        }

        public void GetStatistics(out bool cacheLocationPresent, out string cacheLocationMessage, out bool? setNewCacheLocation, out string setNewCacheLocationMessage,
            out UInt64 totalFiles, out UInt64 failedToCacheFiles, out UInt64 usedCacheSizeInBytes, out bool cacheFull, out UInt64 allocatedCacheSizeInMBs,
            out bool cacheAllocationChanged, out string cacheAllocationChangedMessage, out int cachedFilesDeleted, out UInt64 cacheDeletedInBytes)
        {
            cacheLocationPresent = Store.Location != null && System.IO.Directory.Exists(Store.Location);
            cacheLocationMessage = cacheLocationPresent ? string.Empty : "The cache location " + Store.Location + " is not present.";
            setNewCacheLocation = Store.Relocated;
            setNewCacheLocationMessage = Store.RelocationMessage;
            totalFiles = (ulong)Store.Updates.FindAll(u => u.Status == "Cached").Count;
            failedToCacheFiles = Store.FailedFiles;
            usedCacheSizeInBytes = Store.UsedBytes;
            allocatedCacheSizeInMBs = Store.SizeInMBs;
            cacheFull = usedCacheSizeInBytes >= allocatedCacheSizeInMBs * 1024 * 1024;
            cacheAllocationChanged = Store.AllocationChanged;
            cacheAllocationChangedMessage = Store.AllocationMessage;
            cachedFilesDeleted = Store.DeletedFiles;
            cacheDeletedInBytes = Store.DeletedBytes;
        }
    }
}
