using System.Collections.Generic;
using System.Threading.Tasks;

using evteto.vapi.core;
using evteto.vapi.data;

namespace evteto.vapi.provider.introspection {
   /// <summary>
   /// Introspection interface that defines the public interface
   /// that can be used to retrieve metadata about the API
   /// provider's exposed services.
   /// </summary>
   public interface IApiIntrospection {
      /// <summary>
      /// Return the definition of the API provider.
      /// </summary>
      /// <param name="execContext">execution context</param>
      /// <param name="progressHandle">
      ///    action to execute when progress information is reported</param>
      /// <returns> Api provider definition</returns>
      Task<ProviderDefinition> GetDefinitionAsync
          (ExecutionContext execContext, System.Action<IDataValue> progressHandle);

      /// <summary>
      /// Return the set of interfaces available in the API provider.
      /// An <code>InterfaceIdentifier</code> object can be used in a call to {@link
      /// #getInterface()} to retrieve the definition corresponding to
      /// the interface.
      /// </summary>
      ///
      /// <param name="execContext">execution context</param>
      /// <param name="progressHandle">
      ///    action to execute when progress information is reported</param>
      ///
      /// <returns> all interfaces exposed by the API provider</returns>
      Task<ISet<InterfaceIdentifier>> GetInterfaceIdentifiersAsync(
                ExecutionContext execContext, System.Action<IDataValue> progressHandle);

      /// <summary>
      /// Return the definition of a specific interface.
      /// The definition contains the set of methods available, as well
      /// as any constraints associated with those methods.
      /// </summary>
      ///
      /// <param name="execContext">execution context</param>
      /// <param name="interfaceId">
      ///    identifier for the interface to retrieve</param>
      /// <param name="progressHandle">
      ///    action to execute when progress information is reported</param>
      ///
      /// <returns> the definition of the interface</returns>
      /// <returns>
      ///    {@link com.evteto.vapi.core.exception.InterfaceNotFoundException}
      ///    if the interface provided is unknown to the api provider.</returns>
      Task<InterfaceDefinition> GetInterfaceAsync(
                ExecutionContext execContext,
                InterfaceIdentifier interfaceId, System.Action<IDataValue> progressHandle);

      /// <summary>
      /// Return the definition of a specific method.
      /// </summary>
      ///
      /// <param name="execContext">execution context</param>
      /// <param name="methodId">identifier for the method to retrieve</param>
      /// <param name="progressHandle">
      ///    action to execute when progress information is reported</param>
      ///
      /// <returns> method definition</returns>
      ///
      /// <returns>
      ///    {@link com.evteto.vapi.core.exception.MethodNotFoundException}
      ///    if the method provided is unknown to the API provider</returns>
      Task<MethodDefinition> GetMethodAsync(ExecutionContext execContext,
                MethodIdentifier methodId, System.Action<IDataValue> progressHandle);
   }
}
