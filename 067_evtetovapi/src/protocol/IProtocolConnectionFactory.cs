using System.Security.Cryptography;

namespace evteto.vapi.protocol {
   /// <summary>
   /// Represents protocol-related operations.
   /// </summary>
   public enum Protocol {
      /// <summary>
      /// Http
      /// </summary>
      Http,

      /// <summary>
      /// Amqp
      /// </summary>
      Amqp,

      /// <summary>
      /// Standard I/O
      /// </summary>
      Stdio
   };

   /// <summary>
   /// ProtocolConnection Factory interface - defines factory methods for obtaining
   /// protocol end point related objects
   /// </summary>
   public interface IProtocolConnectionFactory {
      /// <summary>
      /// Gets protocol connection to a remote endpoint using the specified protocol
      /// over a secure channel.
      /// </summary>
      /// <param name="protocolType">protocol type</param>
      /// <param name="args">URI for the protocol connection</param>
      /// <param name="trustStore">where to find the certificate store</param>
      /// <returns>a new secure connection</returns>
      IProtocolConnection GetConnection(Protocol protocolType,
          string args, CspParameters trustStore);

      /// <summary>
      /// Gets protocol connection to a remote endpoint using the specified protocol
      /// over an insecure channel.
      /// </summary>
      /// <param name="protocolType">protocol type</param>
      /// <param name="args">URI for the protocol connection</param>
      /// <returns>a new insecure connection</returns>
      IProtocolConnection GetInsecureConnection(Protocol protocolType,
          string args);

      /// <summary>
      /// Gets protocol connection to a remote endpoint using the HTTP protocol.
      /// </summary>
      /// <param name="uri">connection URI</param>
      /// <param name="clientConfig">client configuration</param>
      /// <param name="httpConfig">HTTP configuration</param>
      /// <returns>a new connection</returns>
      IProtocolConnection GetHttpConnection(string uri,
          ClientConfiguration clientConfig, HttpConfiguration httpConfig);
   }
}
