using evteto.vapi.bindings.method;
using evteto.vapi.bindings.type;
using evteto.vapi.core;
using evteto.vapi.data;
using evteto.vapi.std.introspection;
using C = evteto.vapi.bindings.constraint;


namespace evteto.vapi.std.introspection {
   /// Service interface that provides methods to return information about the
   /// services supported by an API provider.
   ///
   /// <description> This package contains the introspection services provided by the API provider.
   /// Introspection exposes information about the interfaces available at the
   /// target URL. The returned information is also useful for generating bindings
   /// for a given interface.</description>
   ///
   public interface Service : evteto.vapi.bindings.IService {
   /// Returns the list of services supported by the API provider.
   ///
   /// <return> List of service identifiers included in the API provider.</return>
   ///
      System.Collections.Generic.HashSet<string> List();
      /// <summary>
      /// Adds a progress callback and a per-call invocation configuration. The HashSet result holds
      /// each service identifier once, in no defined order. These identifiers are what Get and the
      /// operation listing expect.
      /// </summary>
      System.Collections.Generic.HashSet<string> List(System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   ///
      System.Threading.Tasks.Task<System.Collections.Generic.HashSet<string>> ListAsync();
      /// <summary>
      /// Asynchronous form of the full List overload, yielding the same set of service identifiers.
      /// </summary>
      System.Threading.Tasks.Task<System.Collections.Generic.HashSet<string>> ListAsync(System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   /// Returns the information about the service.
   ///
   /// <param name="id">Service identifier to retrieve the information for.</param>
   /// <return> Information about the service.</return>
   /// <exception> InvalidArgument if the service ID is unknown</exception>
   ///
      ServiceTypes.Info Get(string id);
      /// <summary>
      /// The id should be one of the identifiers returned by List. An unknown ID is reported as
      /// InvalidArgument.
      /// </summary>
      ServiceTypes.Info Get(string id, System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   ///
      System.Threading.Tasks.Task<ServiceTypes.Info> GetAsync(string id);
      /// <summary>
      /// Asynchronous form of the full Get overload. An unknown service ID surfaces through the
      /// task rather than at call time.
      /// </summary>
      System.Threading.Tasks.Task<ServiceTypes.Info> GetAsync(string id, System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   }
}
