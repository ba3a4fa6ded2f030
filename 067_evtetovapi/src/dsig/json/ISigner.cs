using System.Security.Cryptography;

using evteto.vapi.util.security;

namespace evteto.vapi.dsig.json {
   /// <summary>
   /// Interface that defines the public API(s)
   /// provided by the Signer.
   /// </summary>
   public interface ISigner {
      /// <summary>
      /// Sign the provided message in <see cref="System.String"/> format
      /// with an X509 certificate.
      /// </summary>
      /// <param name="payload">the message to be signed</param>
      /// <param name="privateKey">the private key that is used for signing</param>
      /// <param name="samlToken">The authentication SAML token with a X509 certificate.</param>
      /// <returns>
      /// the canonical message or an empty string if a 'null' <see cref="System.String"/> is provided.
      /// </returns>
      string Sign(string payload, SamlToken samlToken,
         AsymmetricAlgorithm privateKey);
   }
}
