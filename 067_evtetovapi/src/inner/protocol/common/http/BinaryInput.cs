namespace evteto.vapi.inner.protocol.common.http {
   public class BinaryInput {
   }
}
