/*
 * Forwards every administration request to a remote NUSAdministration.Administration object over a
 * .NET Remoting IPC channel and returns its answers unchanged. Each method gets a new proxy from
 * Activator.GetObject, using the one URL from GetConnectionString, and makes a single call on it.
 * The class therefore keeps no state between calls and needs no call order of its own.
 */
namespace NUSClientAdministration
{
    using System;

    public class Administration : IAdministration
    {
        public void Hello()
        {
            // Activator.GetObject only builds a transparent proxy, and nothing crosses the channel
            // until Hello is invoked on it. An unreachable server therefore shows up as an
            // exception from that call, not from this line.
            NUSAdministration.Administration adminNusClient = (NUSAdministration.Administration)Activator.GetObject(
                                                        typeof(NUSAdministration.Administration),
                                                        GetConnectionString());

            adminNusClient.Hello();
        }

        public bool IsConfigurationPresent()
        {
            NUSAdministration.Administration adminNusClient = (NUSAdministration.Administration)Activator.GetObject(
                                                        typeof(NUSAdministration.Administration),
                                                        GetConnectionString());

            return adminNusClient.IsConfigurationPresent();
        }

        public void GetConfiguration(out string cacheLocation,  out UInt64 cacheSize, out int logLevel, out string proxy, out string sisServerUrl, out string applianceVersion)
        {
            NUSAdministration.Administration adminNusClient = (NUSAdministration.Administration)Activator.GetObject(
                                                        typeof(NUSAdministration.Administration),
                                                        GetConnectionString());
            // The server fills the out values and remoting marshals them back. If the remote call
            // throws, the exception propagates to the caller unchanged.
            adminNusClient.GetConfiguration(out cacheLocation, out cacheSize, out logLevel, out proxy, out sisServerUrl, out applianceVersion);
        }

        public bool SetConfiguration(string cacheLocation, UInt64 cacheSize, int logLevel, string proxy, string sisServerUrl, string applianceVersion, out string errorMessage)
        {
            NUSAdministration.Administration adminNusClient = (NUSAdministration.Administration)Activator.GetObject(
                                                        typeof(NUSAdministration.Administration),
                                                        GetConnectionString());

            // The returned bool and errorMessage come straight from the server. This wrapper does
            // not check cacheSize, logLevel or the strings before sending them.
            return adminNusClient.SetConfiguration(cacheLocation, cacheSize, logLevel, proxy, sisServerUrl, applianceVersion, out errorMessage);
        }

        public bool IsCachingEnabled()
        {
            NUSAdministration.Administration adminNusClient = (NUSAdministration.Administration)Activator.GetObject(
                                                        typeof(NUSAdministration.Administration),
                                                        GetConnectionString());

            return adminNusClient.IsCachingEnabled();
        }

        public bool EnableCaching(bool enable, out string errorMessage)
        {
            NUSAdministration.Administration adminNusClient = (NUSAdministration.Administration)Activator.GetObject(
                                                        typeof(NUSAdministration.Administration),
                                                        GetConnectionString());

            // The enable flag is passed through unchanged, and the result and errorMessage are
            // those of the remote EnableCaching call.
            return adminNusClient.EnableCaching(enable, out errorMessage);
        }

        public void GetStatistics(out bool cacheLocationPresent, out string cacheLocationMessage, out bool? setNewCacheLocation, out string setNewCacheLocationMessage, out UInt64 totalFiles, out UInt64 failedToCacheFiles, out UInt64 usedCacheSizeInBytes, out bool cacheFull, out UInt64 allocatedCacheSizeInMBs, out bool cacheAllocationChanged, out string cacheAllocationChangedMessage, out int cachedFilesDeleted, out UInt64 cacheDeletedInBytes)
        {
            NUSAdministration.Administration adminNusClient = (NUSAdministration.Administration)Activator.GetObject(
                                                        typeof(NUSAdministration.Administration),
                                                        GetConnectionString());

            // All thirteen outputs come from one remote call, so they describe the same
            // server-side moment. setNewCacheLocation is nullable, so callers must handle null as
            // well as true and false.
            adminNusClient.GetStatistics(out cacheLocationPresent, out cacheLocationMessage, out setNewCacheLocation, out setNewCacheLocationMessage, out totalFiles, out failedToCacheFiles, out usedCacheSizeInBytes, out cacheFull, out allocatedCacheSizeInMBs, out cacheAllocationChanged, out cacheAllocationChangedMessage, out cachedFilesDeleted, out cacheDeletedInBytes);
        }

        private string GetConnectionString()
        {
            return "ipc://NUSAdmin/Administration";
        }
    }
}
