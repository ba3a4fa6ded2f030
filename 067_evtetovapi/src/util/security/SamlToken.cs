namespace evteto.vapi.util.security {
   public class SamlToken {
   }
}
