using System.Linq;

using evteto.vapi.bindings.method;
using evteto.vapi.bindings.type;
using evteto.vapi.core;
using evteto.vapi.data;
using evteto.vapi.std.introspection;
using C = evteto.vapi.bindings.constraint;


namespace evteto.vapi.std.introspection {
   /// This interface provides methods to get information about the operations
   /// supported by each service in an API provider.
   ///
   /// <description> This package contains the introspection services provided by the API provider.
   /// Introspection exposes information about the interfaces available at the
   /// target URL. The returned information is also useful for generating bindings
   /// for a given interface.</description>
   ///
   public interface Operation : evteto.vapi.bindings.IService {
   /// Returns the list of all the operations in the service.
   ///
   /// <return> List of operation identifiers in the service.</return>
   /// <exception> InvalidArgument if the service ID is unknown</exception>
   ///
      System.Collections.Generic.HashSet<string> List(string serviceId);
      /// <summary>
      /// Adds a progress callback and a per-call invocation configuration to List. The result is a
      /// HashSet, so operation identifiers are unique and come in no defined order.
      /// </summary>
      System.Collections.Generic.HashSet<string> List(string serviceId, System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   ///
      System.Threading.Tasks.Task<System.Collections.Generic.HashSet<string>> ListAsync(string serviceId);
      /// <summary>
      /// Asynchronous form of the full List overload, with the same set result and the same
      /// unknown-service failure.
      /// </summary>
      System.Threading.Tasks.Task<System.Collections.Generic.HashSet<string>> ListAsync(string serviceId, System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   /// Returns the information about the operation.
   ///
   /// <param name="serviceId">Service id to retrieve the operation information from.</param>
   /// <param name="operationId">Operation id to retrieve the information. This should be one of the identifiers returned by the List method.</param>
   /// <return> Information about the operation identified in the service.</return>
   /// <exception> InvalidArgument if the service or operation ID is unknown</exception>
   ///
      OperationTypes.Info Get(string serviceId, string operationId);
      /// <summary>
      /// Adds a progress callback and a per-call invocation configuration to Get. The operationId
      /// should be one that List returned for the same serviceId. An unknown service or operation
      /// is reported as InvalidArgument.
      /// </summary>
      OperationTypes.Info Get(string serviceId, string operationId, System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   ///
      System.Threading.Tasks.Task<OperationTypes.Info> GetAsync(string serviceId, string operationId);
      /// <summary>
      /// Asynchronous form of the full Get overload. An unknown service or operation ID surfaces
      /// through the task.
      /// </summary>
      System.Threading.Tasks.Task<OperationTypes.Info> GetAsync(string serviceId, string operationId, System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   }
}
