namespace evteto.vapi.dsig.json {
   /// <summary>
   /// Interface that defines the public API(s)
   /// provided by the Canonicalizer.
   /// </summary>
   public interface ICanonicalizer {
      /// <summary>
      /// Canonicalizes the provided message in JSON {@link String} format
      /// with the corresponding signer's canonicalization method.
      /// </summary>
      ///
      /// <param name="message">the JSON message to be canonicalized.</param>
      /// <returns>
      /// the canonicalized {@link String} of the message.
      /// </returns>
      string AsCanonicalString(string message);
   }
}
