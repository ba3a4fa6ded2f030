using evteto.vapi.core;

namespace evteto.vapi.protocol {
   /// <summary>
   /// Protocol Connection interface - defines operations for interacting with a
   /// remote API provider.
   /// </summary>
   public interface IProtocolConnection {
      /// <summary>
      /// Disconnects from remote API provider
      /// </summary>
      void Disconnect();
      /// <summary>
      /// Gets API provider that is capable of communicating with the remote API
      /// provider using the underlying protocol.
      /// </summary>
      /// <returns>an API provider</returns>
      IApiProvider GetApiProvider();
      /// <summary>
      /// Gets API provider stub that is capable of communicating with the remote
      /// API provider using the underlying protocol.
      /// </summary>
      /// <returns>an API provider</returns>
      IApiProviderStub GetApiProviderStub();
   }
}
