using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class ApiClient {
		/// <summary>
		/// Overrides the base request path, so every request made through the base runner goes
		/// through this client's state machine.
		/// </summary>
		protected internal override System.Threading.Tasks.Task<string> SendRequestAsync(ApiRequest request)
		{
			SendRequestStateMachine machine = new SendRequestStateMachine();
			machine.Builder = AsyncTaskMethodBuilder<string>.Create();
			machine.Client = this;
			machine.Request = request;
			machine.State = -1;
			machine.Builder.Start(ref machine);
			return machine.Builder.Task;
		}

  }
}
