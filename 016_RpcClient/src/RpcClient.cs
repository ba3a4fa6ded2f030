using System;
using System.Text;

using Contracts.Rpc;
using log4net;
using CSharpTest.Net.RpcLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace RpcClient
{
	/// <summary>
	/// Same flow as AMRpcClient, except the connection is not given explicit authentication.
	/// </summary>
	public class RpcClient : IRpcClient
	{
		// Used in debug logging to be able to easily identify the current class.
		private const string FullClassName = "RpcClient";

        // Used to lock the short pause before each RPC call so that calls are spaced out lest we overwhelm the server
        private static readonly object _rpcExecuteLock = new object();

        #region Private member variables...

        readonly ILog _logger;
		readonly RpcClientApi _client;

		#endregion


		#region Constructors...

		/// <summary>
		/// Constructor for RPC Client.
		/// </summary>
		/// <param name="logger"></param>
		/// <param name="iid">The interface id for our rpc call.</param>
		/// <param name="protocol">The protocol to use.</param>
		/// <param name="server">The name of the machine to connect to.</param>
		/// <param name="id">The name of the Rpc server.</param>
		public RpcClient(ILog logger, Guid iid, RpcProtocol protocol, string server, string id)
		{
			_logger = logger;

			_logger.DebugFormat("Enter >>> {0}..ctor(\"{1}\", \"{2}\", \"{3}\", \"{4}\")", FullClassName, iid, protocol, server, id);

			_logger.InfoFormat("Starting RPC Client [ IId = {0}, Protocol = \"{1}\", Server = \"{2}\", Id = \"{3}\" ]", iid, protocol, server, id);

			// NamedPipe maps directly. Every other RpcProtocol value, including any added later,
			// connects by local procedure call.
			RpcProtseq protocolSequence = protocol == RpcProtocol.NamedPipe ? RpcProtseq.NamedPipe : RpcProtseq.LocalProcedure;

			//start an rpc connection
			_client = new RpcClientApi (iid, protocolSequence, server, id);

			_logger.DebugFormat("Exit  <<< {0}..ctor(\"{1}\", \"{2}\", \"{3}\", \"{4}\")", FullClassName, iid, protocol, server, id);
		}

		#endregion


        #region Implementation...
        /// <summary>
        /// Executes the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public JsonRpc20Response Execute(object request)
        {
			_logger.DebugFormat("Enter >>> {0}.Execute()", FullClassName);
            
			var response = this.GetResponse(request);

            // The server may answer with only a cache handle. A second call to
            // RpcServer.GetCachedResponse pulls the stored result, using ResultSize as the page
            // length so it comes back in a single page. For example, a cache handle with
            // ResultSize 500 is refetched with PageLength 500.
            if (response.CachedResult != null)
            {
				var httpRequest = new JsonRpc20Request ("RpcServer.GetCachedResponse", new[] { "cacheId=" + response.CachedResult.CacheId }) { PageLength = response.CachedResult.ResultSize };
                // Whatever the follow-up returns, including an error response, is what the caller
                // gets. A further CachedResult in it is not chased.
                response = this.GetResponse(httpRequest);
            }

            _logger.DebugFormat("Exit  <<< {0}.Execute()", FullClassName);

            return response;
        }

        /// <summary>
        /// Gets the response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private JsonRpc20Response GetResponse(object request)
        {
			_logger.DebugFormat("Enter <<< {0}.GetResponse(), request = {1}", FullClassName, JsonConvert.SerializeObject(request));

            JsonRpc20Response response;
            try
            {
                byte[] encodedRequest = EncodeRequestToByteArray(request);
                // The lock is static, so it spaces out calls from every RpcClient in the process,
                // but it is released before Execute runs. Actual RPC calls can still overlap.
                lock (_rpcExecuteLock)
                {
                    System.Threading.Thread.Sleep(1); // HACK - RPC Library does not like concurrency but does not lock either, so sleep to minimize access conflicts
                }
                byte[] result = _client.Execute(encodedRequest);
                response = DecodeResponseFromByteArray(result);
            }
            catch (Exception ex)
            {
                _logger.Error("GetResponse => Error when executing RPC call: " + ex.Message, ex);
                // Failures anywhere in encode, call or decode surface as an InternalError
                // response, with an empty id, the exception message, and the HResult as a string.
                // Execute therefore never throws for a failed call.
                response = new JsonRpc20Response(string.Empty, new JsonRpc20Error(JsonRpc20ErrorCode.InternalError, ex.Message, ex.HResult.ToString()));
            }
			_logger.DebugFormat("Exit  <<< {0}.GetResponse(), result = {1}", FullClassName, JsonConvert.SerializeObject(response));

            return response;
        }

        /// <summary>
        /// Serialize/Encodes the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        private static byte[] EncodeRequestToByteArray(object request)
        {
            var contractSolver = new DefaultContractResolver ();
            // Null properties are omitted from the JSON, so the server sees missing members rather
            // than explicit nulls. Indented formatting only adds whitespace.
            var jsonString = JsonConvert.SerializeObject (request, new JsonSerializerSettings () { 
				ContractResolver = contractSolver,
				Formatting = Formatting.Indented,
                NullValueHandling = NullValueHandling.Ignore
			});

            return Encoding.UTF8.GetBytes(jsonString);
        }

        /// <summary>
        /// Deserialize/Decodes the rpc results.
        /// </summary>
        /// <param name="resultBytes">The serialized result.</param>
        /// <returns></returns>
        private static JsonRpc20Response DecodeResponseFromByteArray(byte[] resultBytes)
        {
			// A null byte array throws here and is turned into an error response by the catch in
			// GetResponse.
			return JsonConvert.DeserializeObject<JsonRpc20Response>(Encoding.UTF8.GetString(resultBytes));	
        }

        #endregion

        #region IDisposable implementation...

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_client != null)
                {
                    _client.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
