namespace Contracts.Rpc
{
    /// <summary>
    /// Container for large RPC result that has been cached on the service-side. The client can use the <c>CacheId</c> to request the cached data.
    /// </summary>
    public class JsonRpc20CachedResult
    {
        /// <summary>
        /// Nothing is checked here: a null cacheId or negative resultSize is stored as given.
        /// </summary>
        public JsonRpc20CachedResult(string cacheId, int resultSize)
        {
            this.CacheId = cacheId;
            this.ResultSize = resultSize;
        }

        /// <summary>
        /// The ID of the cached data on the server. The pass this to get paged cached results.
        /// </summary>
        public string CacheId { get; set; }

        /// <summary>
        /// The number of characters (bytes) that the cache result contains.
        /// </summary>
        public int ResultSize { get; set; }
    }
}
