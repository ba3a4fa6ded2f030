using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class TlsClientHandshake : IAsyncStreamControl
	{
		/// <summary>Handles a ServerHello message (the dispatcher's name for it).</summary>
		[AsyncStateMachine(typeof(TlsClientHandshake.ApplicationFlightStateMachine))]
		private Task SendHandshakeAsync(PacketBuffer buffer, int remaining)
		{
			TlsClientHandshake.ApplicationFlightStateMachine machine = new TlsClientHandshake.ApplicationFlightStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Buffer = buffer;
			machine.Remaining = remaining;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.ApplicationFlightStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		/// <summary>The ServerHello step; its body is ProcessHelloAsync, whose locals are this machine's fields.</summary>
		private sealed partial class ApplicationFlightStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				TaskAwaiter helloAwaiter;
				try
				{
					if (State != 0)
					{
						helloAwaiter = Owner.ProcessHelloAsync(Buffer, Remaining).GetAwaiter();
						if (!helloAwaiter.IsCompleted)
						{
							State = 0;
							awaiter = helloAwaiter;
							ApplicationFlightStateMachine self = this;
							Builder.AwaitUnsafeOnCompleted(ref helloAwaiter, ref self);
							return;
						}
					}
					else
					{
						helloAwaiter = awaiter;
						awaiter = default(TaskAwaiter);
						State = -1;
					}
					helloAwaiter.GetResult();
				}
				catch (Exception ex)
				{
					State = -2;
					Builder.SetException(ex);
					return;
				}
				State = -2;
				Builder.SetResult();
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
			}
		}
	}
}
