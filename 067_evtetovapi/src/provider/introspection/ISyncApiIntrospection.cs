using System.Collections.Generic;

using evteto.vapi.core;
using evteto.vapi.data;

namespace evteto.vapi.provider.introspection {
   /// <summary>
   /// ISyncApiIntrospection interface defines synchronous versions
   /// of the <see cref="evteto.vapi.provider.introspection.IApiIntrospection"/>
   ///  methods.
   /// </summary>
   public interface ISyncApiIntrospection {

      /// <summary>
      /// Return the definition of the API provider.
      /// </summary>
      /// <param name="execContext">execution context</param>
      /// <param name="progressHandle">
      ///    action to execute when progress information is reported</param>
      /// <returns> Api provider definition</returns>
      ProviderDefinition GetDefinition(
                ExecutionContext execContext, System.Action<IDataValue> progressHandle);

      /// <summary>
      /// Return the set of interfaces available in the API provider.
      /// The returned value contains InterfaceIdentifier objects
      /// that can be passed into GetInterface to obtain definition
      /// corresponding to that interface.
      /// </summary>
      /// <param name="execContext">execution context</param>
      /// <param name="progressHandle">
      ///    action to execute when progress information is reported</param>
      /// <returns>set of all interfaces exposed by API Provider</returns>
      ISet<InterfaceIdentifier> GetInterfaceIdentifiers(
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
      ///    InterfaceNotFound if the interface provided is unknown to the api provider</returns>
      InterfaceDefinition GetInterface(ExecutionContext execContext,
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
      ///    MethodNotFound if the method provided is unknown to the API provider</returns>
      MethodDefinition GetMethod(ExecutionContext execContext,
                MethodIdentifier methodId, System.Action<IDataValue> progressHandle);
   }
}
