using System;

using evteto.vapi.data;

namespace evteto.vapi.core {
   /// <summary>
   /// Represents the synchronous API provider interface.
   /// </summary>
   public interface ISyncApiProvider {

      /// <summary>
      /// Invoke an operation provided by this API Provider
      /// </summary>
      ///
      /// <param name="serviceId">service identifier</param>
      /// <param name="operationId">operation identifier</param>
      /// <param name="input">operation input</param>
      /// <param name="execContext">execution context</param>
      /// <param name="progressHandle">
      /// Action to execute when progress information is reported</param>
      ///
      /// <returns>
      /// The result of the operation
      /// </returns>
      MethodResult Invoke(
         string serviceId,
         string operationId,
         IDataValue input,
         ExecutionContext execContext,
         Action<IDataValue> progressHandle);
   }
}
