namespace evteto.vapi.bindings {
   public interface IService {
   }
}

namespace evteto.vapi.bindings.client {
   public class InvocationConfig {
   }
}

namespace evteto.vapi.bindings.method {
}

namespace evteto.vapi.bindings.type {
}

namespace evteto.vapi.bindings.constraint {
}
