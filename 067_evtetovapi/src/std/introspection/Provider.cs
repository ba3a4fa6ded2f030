using evteto.vapi.bindings.method;
using evteto.vapi.bindings.type;
using evteto.vapi.core;
using evteto.vapi.data;
using evteto.vapi.std.introspection;
using C = evteto.vapi.bindings.constraint;


namespace evteto.vapi.std.introspection {
   /// Restricted service interface that provides methods that return information
   /// about the interfaces supported by the API provider.
   ///
   /// <description> This package contains the introspection services provided by the API provider.
   /// Introspection exposes information about the interfaces available at the
   /// target URL. The returned information is also useful for generating bindings
   /// for a given interface.</description>
   ///
   public interface Provider : evteto.vapi.bindings.IService {
   /// Return the information about this API provider.
   ///
   /// <return> Information about the API provider.</return>
   ///
      ProviderTypes.Info Get();
      /// <summary>
      /// Takes no identifiers, so there is no unknown-ID case. Only the progress callback and the
      /// per-call invocation configuration differ from the plain Get.
      /// </summary>
      ProviderTypes.Info Get(System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   ///
      System.Threading.Tasks.Task<ProviderTypes.Info> GetAsync();
      /// <summary>
      /// Asynchronous form of the full Get overload, returning the provider information as the task
      /// result.
      /// </summary>
      System.Threading.Tasks.Task<ProviderTypes.Info> GetAsync(System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   }
}
