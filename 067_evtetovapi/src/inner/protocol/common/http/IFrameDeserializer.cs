namespace evteto.vapi.inner.protocol.common.http {
   /// <summary>
   /// FrameDeserializer interface -
   /// Boot Frame                         |      0x00
   /// Response of a successful invoke    |      0x01
   /// Response of an error invoke        |      0x02
   /// GetCapability Response(specific)   |      0x03
   /// GetCapability Response(generic)    |      0x04
   /// Client Request                     |      0x05
   /// Server Upcall Frame                |      0x06
   /// Client Upcall Response Frame       |      0x07
   /// Client SingIn TokenRequest Frame   |      0x08
   /// Client BearerTokenRequest Frame    |      0x09
   /// Server Cancel Frame                |      0x0a
   /// Client Ping Frame                  |      0x0b
   /// Client SingIn Token Secret Frame   |      0x0c
   /// Client SharedSecret Frame          |      0x0d
   /// Client Ehlo Frame                  |      0x0e
   /// Client Challenge Response Frame    |      0x0f
   /// </summary>
   public interface IFrameDeserializer {
      /// <summary>
      /// Read the frame and convert it int0 byte array.
      /// </summary>
      /// <param name="inp">BinaryInput object</param>
      /// <returns>Frame converted in byte array</returns>
      byte[] ReadFrame(BinaryInput inp);
   }
}
