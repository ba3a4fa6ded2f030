namespace evteto.vapi.core {
   public class ExecutionContext {
   }

   public class MethodResult {
   }

   public interface IApiProviderStub : IApiProvider, ISyncApiProvider {
   }

   public class Progress {
   }

   public class ProviderDefinition {
   }

   public class InterfaceIdentifier {
   }

   public class InterfaceDefinition {
   }

   public class MethodIdentifier {
   }

   public class MethodDefinition {
   }
}
