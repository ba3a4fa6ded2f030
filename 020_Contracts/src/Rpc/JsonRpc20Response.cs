using System;

namespace Contracts.Rpc
{
    /// <summary>
    /// Represents an JSON-RPC-2.0 message.
    /// </summary>
    public class JsonRpc20Response
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="id">The request.id returned by the client. Used by the client to match request-response.</param>
        /// <param name="result">The result, could be error.</param>
        public JsonRpc20Response(string id, object result)
        {
            this.Id = id;
            // A null result leaves Error, Result and CachedResult all null.
            if (result != null)
            {
                // Dispatch is on the simple type name, so exactly one of Error, CachedResult or
                // Result is set; a subclass of either type has another name and lands in Result.
                switch (result.GetType().Name)
                {
                    case "JsonRpc20Error":
                        this.Error = result as JsonRpc20Error;
                        break;
                    case "JsonRpc20CachedResult":
                        this.CachedResult = result as JsonRpc20CachedResult;
                        break;
                    default:
                        this.Result = result;
                        break;
                }
            }
        }

        /// <summary>
        /// Only used if there was an error. Must not exist if this response is an error!
        /// </summary>
        public JsonRpc20Error Error { get; set; }

        /// <summary>
        /// Only used if there was a response and not an error. Must not exist if this response is an error!
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// JSON-RPC-2.0 would exceed the MAX_TRANSFER error with large payloads, so we allow the server to return large payloads via cached result.
        /// Must not exist if this response is an error or a direct result!
        /// </summary>
        public JsonRpc20CachedResult CachedResult { get; set; }

        /// <summary>
        /// a String specifying the version of the JSON-RPC protocol. MUST be exactly "2.0".
        /// </summary>
        public string Jsonrpc
        {
            // Fixed, so responses always report version "2.0".
            get { return "2.0"; }
        }

        /// <summary>
        /// This member is required. It must be the same as the value of the id member in the Request Object. 
        /// If there was an error in detecting the id in the Request object (e.g. Parse error/Invalid Request), it must be Null
        /// </summary>
        public string Id { get; set; }
    }
}
