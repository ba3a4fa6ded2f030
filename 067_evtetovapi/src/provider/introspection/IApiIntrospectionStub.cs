using System.Collections.Generic;

using evteto.vapi.core;

namespace evteto.vapi.provider.introspection {
   /// <summary>
   /// ApiIntrospectionStub interface that defines synchronous versions
   /// of the <see cref="evteto.vapi.provider.introspection.IApiIntrospection"/>
   /// methods.
   /// </summary>
   public interface IApiIntrospectionStub : IApiIntrospection, ISyncApiIntrospection {

      /// <summary>
      /// Return the definition of the API provider.
      /// </summary>
      /// <returns>Api provider definition</returns>
      ProviderDefinition GetDefinition();

      /// <summary>
      /// Return the set of interfaces available in the API provider.
      /// The returned value contains InterfaceIdentifier objects
      /// that can be passed into GetInterface to obtain definition
      /// corresponding to that interface.
      /// </summary>
      /// <returns>set of all interfaces exposed by API Provider</returns>
      ISet<InterfaceIdentifier> GetInterfaceIdentifiers();

      /// <summary>
      /// Return the definition of a specific interface.
      /// The definition contains the set of methods available, as well
      /// as any constraints associated with those methods.
      /// </summary>
      ///
      /// <param name="interfaceId">
      ///    identifier for the interface to retrieve</param>
      ///
      /// <returns> the definition of the interface</returns>
      /// <returns>
      ///    InterfaceNotFound if the interface provided is unknown to the api provider</returns>
      InterfaceDefinition GetInterface(InterfaceIdentifier interfaceId);

      /// <summary>
      /// Return the definition of a specific method.
      /// </summary>
      /// <param name="methodId">identifier for the method to retrieve
      /// </param>
      /// <returns>method definition</returns>
      /// <returns>
      ///    MethodNotFound if the method provided is unknown to the API provider</returns>
      MethodDefinition GetMethod(MethodIdentifier methodId);
   }
}
