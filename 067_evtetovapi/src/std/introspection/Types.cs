namespace evteto.vapi.std.introspection {
   public class ProviderTypes {
      public class Info {
      }
   }

   public class ServiceTypes {
      public class Info {
      }
   }

   public class OperationTypes {
      public class Info {
      }
   }
}
