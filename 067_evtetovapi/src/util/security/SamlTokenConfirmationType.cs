namespace evteto.vapi.util.security {
   /// <summary>
   /// Enumerates the SAML token confirmation types.
   /// </summary>
   public enum SamlTokenConfirmationType {
      /// <summary>
      /// Bearer subject confirmation of a SAML Token.
      /// </summary>
      BEARER,

      /// <summary>
      /// Holder of key subject confirmation of a SAML Token.
      /// </summary>
      HOLDER_OF_KEY
   }
}
