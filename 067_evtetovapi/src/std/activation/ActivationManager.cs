using evteto.vapi.bindings.method;
using evteto.vapi.bindings.type;
using evteto.vapi.core;
using evteto.vapi.data;
using evteto.vapi.std.activation;
using C = evteto.vapi.bindings.constraint;


namespace evteto.vapi.std.activation {
   /// This interface should be implemented by a service that supports activation
   /// cancellation.  Only a single method for cancelling a given activation
   /// can be in progress at a given point in time.
   ///
   public interface ActivationManager : evteto.vapi.bindings.IService {
   /// Attempts to cancel a in-progress activation.  If the activation is
   /// cancellable, the activation results in {@code OperationCancelled}
   /// exception.  The API provider, depending on its configuration, might not
   /// support cancellation or preserve the activation for some period of
   /// time after cancellation.
   ///
   ///
      void Cancel(string activationId);
      /// <summary>
      /// This overload adds a callback for progress values reported while the cancel runs and a
      /// per-call invocation configuration. The interface allows only one cancel of a given
      /// activation in progress at a time, so avoid overlapping calls with the same activationId.
      /// </summary>
      void Cancel(string activationId, System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   ///
      System.Threading.Tasks.Task CancelAsync(string activationId);
      /// <summary>
      /// Asynchronous form of the full Cancel overload. The returned task carries no value, so
      /// success or failure shows only through the task's completion state.
      /// </summary>
      System.Threading.Tasks.Task CancelAsync(string activationId, System.Action<Progress> _progress, evteto.vapi.bindings.client.InvocationConfig _invocationConfig);
   }
}
