namespace evteto.vapi.protocol {
   public class ClientConfiguration {
   }

   public class HttpConfiguration {
   }
}
