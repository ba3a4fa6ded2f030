using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace evteto.vapi.protocol.client.rpc {
   /// <summary>
   /// Client interface that allows sending and receiving of correlated requests
   /// and responses.
   /// </summary>
   public interface ICorrelatingClient {
      /// <summary>
      /// Sends a request to a remote server and waits until the corresponding
      /// response is available or the deadline is reached.
      /// </summary>
      /// <param name="request">stream representing the request</param>
      /// <param name="requestLength">length of the request</param>
      IEnumerable<MemoryStream> Send(Stream request, int requestLength);

      /// <summary>
      /// Sends a request to a remote server and receives an asynchronous
      /// {@link Task}. This method handles responses for a request received
      /// asynchronously, which requires that the with-argument-style of the
      /// Task-based Asynchronous models (APM) methods is used in that task.
      /// Getting the task result, returns both the response and a closure
      /// with the state of active operation on the same thread.
      /// </summary>
      /// <param name="request">representing the request</param>
      /// <param name="requestLength">length of the request</param>
      Task<IEnumerable<MemoryStream>> SendAsync(Stream request,
                                                int requestLength);

      /// <summary>
      /// Close this client
      /// </summary>
      void Close();
   }
}
