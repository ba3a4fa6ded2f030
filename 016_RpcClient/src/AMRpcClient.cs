using System;
using System.Text;

using Contracts.Rpc;
using log4net;
using MspPlatform.Interop.RpcLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace RpcClient
{
	/// <summary>RPC Client for RPC calls used by AM (Application Manager)</summary>
	public class AMRpcClient : IRpcClient
	{
		// Used in debug logging to be able to easily identify the current class.
		private const string FullClassName = "AMRpcClient";

		// Used to lock the short pause before each RPC call so that calls are spaced out lest we overwhelm the server
		private static readonly object _rpcExecuteLock = new object();

		#region Private member variables...

		/// <summary>
		/// Set once in the constructor and never null-checked afterwards, so a null logger fails on
		/// the first log call.
		/// </summary>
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
		public AMRpcClient(ILog logger, Guid iid, RpcProtocol protocol, string server, string id)
		{
			_logger = logger;

			_logger.DebugFormat("Enter >>> {0}..ctor(\"{1}\", \"{2}\", \"{3}\", \"{4}\")", FullClassName, iid, protocol, server, id);

			_logger.InfoFormat("Starting AM RPC Client [ IId = {0}, Protocol = \"{1}\", Server = \"{2}\", Id = \"{3}\" ]", iid, protocol, server, id);

			// Any protocol value other than NamedPipe falls through to LocalProcedure.
			RpcProtseq protocolSequence = protocol == RpcProtocol.NamedPipe ? RpcProtseq.NamedPipe : RpcProtseq.LocalProcedure;

			//start an rpc connection
			_client = new RpcClientApi (iid, protocolSequence, server, id);
			// A null principal with Self makes the call authenticate as the current process
			// identity over WinNT. PacketPrivacy means each RPC packet is encrypted.
			_client.AuthenticateAs ((string)null, RpcClientApi.Self, RpcProtectionLevel.PacketPrivacy, RpcAuthentication.WinNT);

			_logger.DebugFormat("Exit  <<< {0}..ctor(\"{1}\", \"{2}\", \"{3}\", \"{4}\")", FullClassName, iid, protocol, server, id);
		}

		#endregion

		#region Implementation...
		public JsonRpc20Response Execute(object request)
		{
			_logger.DebugFormat("Enter >>> {0}.Execute()", FullClassName);

			var response = this.GetResponse(request);

			// A non-null CachedResult means the server kept the payload and returned only a
			// handle. One follow-up call fetches it, asking for ResultSize items as the page
			// length so the whole result arrives in one page.
			if (response.CachedResult != null)
			{
				var httpRequest = new JsonRpc20Request ("RpcServer.GetCachedResponse", new[] { "cacheId=" + response.CachedResult.CacheId }) {PageLength = response.CachedResult.ResultSize};
				// The follow-up response replaces the first one, even when it carries an error.
				// Its own CachedResult is not followed.
				response = this.GetResponse(httpRequest);
			}

			_logger.DebugFormat("Exit  <<< {0}.Execute()", FullClassName);

			return response;
		}

        private JsonRpc20Response GetResponse(object request)
        {
			_logger.DebugFormat("Enter <<< {0}.GetResponse(), request = {1}", FullClassName, JsonConvert.SerializeObject(request));

            JsonRpc20Response response;
            try
            {
	            byte[] encodedRequest = EncodeRequestToByteArray(request);
	            // The lock only serialises the one millisecond pause, not the Execute call below.
	            // Two threads can still be inside Execute at the same time, just slightly
	            // staggered.
	            lock (_rpcExecuteLock)
	            {
		            System.Threading.Thread.Sleep(1); // HACK - RPC Library does not like concurrency but does not lock either, so sleep to minimize access conflicts
	            }
	            byte[] result = _client.Execute(encodedRequest);
	            response = DecodeResponseFromByteArray(result);
            }
            catch (Exception ex)
            {
                _logger.Error($"GetResponse => Error when executing AM RPC call: {ex.Message}", ex);
				// Every exception, including encoding and JSON decoding failures, becomes an
				// InternalError response. The message goes in the error text and the HResult in
				// the data, so callers never see a throw from here.
				response = new JsonRpc20Response(string.Empty, new JsonRpc20Error(JsonRpc20ErrorCode.InternalError, ex.Message, ex.HResult.ToString()));
            }
			_logger.DebugFormat("Exit  <<< {0}.GetResponse(), result = {1}", FullClassName, JsonConvert.SerializeObject(response));

            return response;
        }

        private static byte[] EncodeRequestToByteArray(object request)
        {
            var contractSolver = new DefaultContractResolver ();
            var jsonString = JsonConvert.SerializeObject (request, new JsonSerializerSettings () {
				ContractResolver = contractSolver,
				Formatting = Formatting.Indented,
				NullValueHandling = NullValueHandling.Ignore
			});

            // UTF-8 on both sides. The server must decode requests and encode responses the same
            // way.
            return Encoding.UTF8.GetBytes(jsonString);
        }

        private static JsonRpc20Response DecodeResponseFromByteArray(byte[] resultBytes)
        {
			return JsonConvert.DeserializeObject<JsonRpc20Response>(Encoding.UTF8.GetString(resultBytes));
        }
        #endregion

        #region IDisposable implementation...
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Always set by the constructor, so this only guards a constructor that threw
                // before assignment.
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
