/*
 * Declares the cache administration operations that a client can call, with every result returned
 * through out parameters or bool status flags.
 */
namespace NUSClientAdministration
{
    using System;

    public interface IAdministration
    {
        void Hello();

        bool IsConfigurationPresent();

        void GetConfiguration(out string cacheLocation, out UInt64 cacheSize, out int logLevel, out string proxy, out string sisServerUrl, out string applianceVersion);

        bool SetConfiguration(string cacheLocation, UInt64 cacheSize, int logLevel, string proxy, string sisServerUrl, string applianceVersion, out string errorMessage);

        bool IsCachingEnabled();

        bool EnableCaching(bool enable, out string errorMessage);

        /// <summary>
        /// Sizes use mixed units here: usedCacheSizeInBytes and cacheDeletedInBytes are in bytes,
        /// while allocatedCacheSizeInMBs is in megabytes. Convert them before comparing, for
        /// example 1 MB allocated against 1048576 bytes used.
        /// </summary>
        void GetStatistics(out bool cacheLocationPresent, out string cacheLocationMessage, out bool? setNewCacheLocation, out string setNewCacheLocationMessage, out UInt64 totalFiles, out UInt64 failedToCacheFiles, out UInt64 usedCacheSizeInBytes, out bool cacheFull, out UInt64 allocatedCacheSizeInMBs, out bool cacheAllocationChanged, out string cacheAllocationChangedMessage, out int cachedFilesDeleted, out UInt64 cacheDeletedInBytes);
    }
}
