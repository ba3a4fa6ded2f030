using System;
using System.Threading.Tasks;

using evteto.vapi.data;

namespace evteto.vapi.core {
   /// <summary>
   /// Interface that defines the public API(s)
   /// provided by the API Provider.
   /// </summary>
   public interface IApiProvider {
      /// <summary>
      /// Invoke an operation provided by this API Provider. It is intended
      /// to be used as a <a
      /// href="http://msdn.microsoft.com/en-us/library/hh191443.aspx">TPL APM
      /// method</a>, i.e. see <a
      /// href="http://msdn.microsoft.com/en-us/library/system.threading.tasks.task.aspx#FromAsyncMethods">
      /// System.Threading.Tasks.Task</a> for documentation on how to use this
      /// method to do asynchronous computation.
      /// </summary>
      ///
      /// <param name="serviceId">service identifier.</param>
      /// <param name="operationId">operation identifier.</param>
      /// <param name="input">operation input.</param>
      /// <param name="execContext">execution context.</param>
      /// <param name="progressHandle">action to execute when progress
      ///    information is reported.</param>
      ///
      /// <returns>A task representing the execution of the requested
      ///    operation.</returns>
      Task<MethodResult> InvokeAsync(string serviceId, string operationId,
                                     IDataValue input,
                                     ExecutionContext execContext,
                                     Action<IDataValue> progressHandle);
   }
}
