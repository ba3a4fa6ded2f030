/*
 * Turns connection events into callbacks on an optional listener and runs three hand-built async
 * state machines over the handler's shared fields. ConnectAsync and BindAsync first set
 * connectionState (2 when connected, 0 otherwise) and the credentials flag, and only then report
 * the outcome through the virtual hooks, so listeners and overrides see the new state.
 * ProcessAsync runs the base processing, calls NegotiateAsync once the secondTimeoutSeconds window
 * since secondWaitStartTime has passed, and then waits on the engine's reconnect. SetProtocolAsync
 * starts a detached idle timer that shares readSignal with later timers: starting a new timer ends
 * the older one, and a timer that expires calls WaitForTimeoutAsync.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents
	{
		/// <summary>
		/// Nine entries: index 0 is an empty string and indexes 1 through 8 hold SOCKS reply
		/// failure texts in reply-code order.
		/// </summary>
		private static string[] errorMessages = new string[]
		{
			"",
			"General SOCKS server failure.",
			"Connection not allowed by ruleset.",
			"Network unreachable.",
			"Host unreachable.",
			"Connection refused.",
			"TTL expired.",
			"Command not supported.",
			"Address type not supported."
		};

		/// <summary>
		/// Index 0 is empty and indexes 1 to 3 hold the identd-related rejection texts.
		/// </summary>
		private static string[] identdErrorMessages = new string[]
		{
			"",
			"Request rejected or failed.",
			"Request rejected because SOCKS server cannot connect to identd on the client.",
			"Request rejected because the client program and identd report different user-ids."
		};

		private static int unsetIndex = -1;

		/// <summary>
		/// A null error means success: the state becomes 2 and the listener gets code 0 with "OK".
		/// Otherwise the state becomes 0 and the error's code and text are forwarded.
		/// CompleteShutdownAsync runs only on success and only after the reply has been reported.
		/// </summary>
		public async Task ConnectAsync(CodecException error)
		{
			connectionState = error == null ? 2 : 0;
			if (credentials != null)
			{
				credentials.SetConnected(connectionState == 2);
			}
			if (error != null)
			{
				await ExpectReplyAsync(error.GetCode(), error.GetText());
			}
			else
			{
				await ExpectReplyAsync(0, "OK");
				if (HasCredentials())
				{
					await CompleteShutdownAsync();
				}
			}
		}

		/// <summary>
		/// Every call marks the connection closed, whether or not a request is given, and logs the
		/// disconnect before the listener is told.
		/// </summary>
		public async Task BindAsync(CodecException request)
		{
			connectionState = 0;
			if (credentials != null)
			{
				credentials.SetConnected(false);
			}
			LogStatus("Remote host disconnected.", request);
			if (request != null)
			{
				await SendReplyAsync(request.GetCode(), request.GetText());
			}
			else
			{
				await SendReplyAsync(0, "OK");
			}
		}

		/// <summary>
		/// None of these virtual hooks awaits anything, so each returns an already completed task.
		/// With no listener, the event is dropped.
		/// </summary>
		public virtual async Task SendReplyAsync(int index, string text)
		{
			// Disconnected event.
			if (this.listener != null)
			{
				this.listener.ReportWarning(index, text);
			}
		}

		/// <summary>
		/// Only source, code and description reach the listener; detail is not passed on.
		/// </summary>
		public virtual void NotifyStatus(string source, int code, string description, string detail)
		{
			if (this.listener != null)
			{
				this.listener.ReportCommand(source, code, description);
			}
		}

		public virtual async Task SendDataAsync(byte[] data, bool flush)
		{
			// DataIn event.
			if (this.listener != null)
			{
				this.listener.ReceiveOutput(data, flush);
			}
		}

		public virtual async Task ReceiveDataAsync(int index, byte[] data)
		{
		}

		public override void FireError(int code, string description)
		{
			if (this.listener != null)
			{
				this.listener.ReportStatus(code, description);
			}
		}

		public virtual async Task DisconnectAsync2()
		{
			// ReadyToSend event.
			if (this.listener != null)
			{
				this.listener.Complete();
			}
		}

		public virtual async Task ExpectReplyAsync(int index, string text)
		{
			// Connected event.
			if (this.listener != null)
			{
				this.listener.ReportError(index, text);
			}
		}

		/// <summary>
		/// Builder.Start runs MoveNext on the caller's thread until the first await that is not yet
		/// complete, so the returned task can already be finished.
		/// </summary>
		[AsyncStateMachine(typeof(ConnectionHandler.ProcessAsyncStateMachine))]
		internal override Task ProcessAsync(int value)
		{
			ConnectionHandler.ProcessAsyncStateMachine machine = new ConnectionHandler.ProcessAsyncStateMachine() { Owner = this, Value = value, Builder = AsyncTaskMethodBuilder.Create(), State = -1 };
			machine.Builder.Start<ConnectionHandler.ProcessAsyncStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		/// <summary>
		/// ResetState runs synchronously inside Start. Anything it throws is stored in the returned
		/// task rather than thrown to the caller.
		/// </summary>
		[AsyncStateMachine(typeof(ConnectionHandler.OpenAsyncStateMachine))]
		public override Task OpenAsync()
		{
			ConnectionHandler.OpenAsyncStateMachine machine = new ConnectionHandler.OpenAsyncStateMachine() { Owner = this, Builder = AsyncTaskMethodBuilder.Create(), State = -1 };
			machine.Builder.Start<ConnectionHandler.OpenAsyncStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		/// <summary>Starts the idle timer for the given number of seconds; the timer runs on its own.</summary>
		[AsyncStateMachine(typeof(ConnectionHandler.IdleTimer))]
		private Task SetProtocolAsync(int seconds)
		{
			// A void builder is used, so the method returns Task.CompletedTask at once. The
			// timer's outcome or failure never reaches the returned task.
			ConnectionHandler.IdleTimer machine = new ConnectionHandler.IdleTimer() { Owner = this, Seconds = seconds, Builder = AsyncVoidMethodBuilder.Create(), State = -1 };
			machine.Builder.Start<ConnectionHandler.IdleTimer>(ref machine);
			return Task.CompletedTask;
		}

		/// <summary>
		/// A nested state machine cannot use base access on Owner, so this wrapper exposes the base
		/// ProcessAsync to it.
		/// </summary>
		private Task WaitForReplyAsync(int value)
		{
			return base.ProcessAsync(value);
		}

		/// <summary>
		/// The connection's named settings (inner_get); names it does not know go on to the base.
		/// </summary>
		protected internal override Task<string> ReadRecordAsync(ApiRequest request)
		{
			return inner_get(request);
		}

		/// <summary>
		/// Reaches the base ReadRecordAsync, which the override above otherwise hides from code in
		/// this class.
		/// </summary>
		private Task<string> LookupHostAsync(ApiRequest request)
		{
			return base.ReadRecordAsync(request);
		}

		public virtual void FireLog(int level, string message, string logType)
		{
		}


		/// <summary>
		/// State -1 means not started, 0 is waiting on base processing, 1 is waiting on
		/// NegotiateAsync, 2 is waiting on AwaitReconnect, and -2 is done. Each await that is still
		/// pending stores its awaiter and returns; the next MoveNext resumes at that point.
		/// </summary>
		private sealed class ProcessAsyncStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int state = this.State;
				try
				{
					TaskAwaiter awaiter;
					ConnectionHandler.ProcessAsyncStateMachine self;
					// States 1 and 2 skip the first two steps. Resuming from state 1 still falls
					// through to the engine step below.
					if (state != 1 && state != 2)
					{
						if (state == 0)
						{
							awaiter = this.pendingAwaiter;
							this.pendingAwaiter = default(TaskAwaiter);
							this.State = state = -1;
						}
						else
						{
							awaiter = this.Owner.WaitForReplyAsync(this.Value).GetAwaiter();
							if (!awaiter.IsCompleted)
							{
								this.State = state = 0;
								this.pendingAwaiter = awaiter;
								self = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, ConnectionHandler.ProcessAsyncStateMachine>(ref awaiter, ref self);
								return;
							}
						}
						// Rethrows any failure from base processing; the catch moves it into the
						// task, and the later steps do not run.
						awaiter.GetResult();
						// All three conditions must hold. A zero timeout or a start time of 0
						// turns negotiation off.
						if (this.Owner.secondTimeoutSeconds > 0 && this.Owner.secondWaitStartTime > 0L && this.Owner.IsConnected2())
						{
							// Time left before the next negotiation, computed as last activity
							// plus interval times unit minus the current clock. With secondWaitStartTime at 10000,
							// secondTimeoutSeconds at 3 and millisPerTimeoutUnit at 1000, the deadline is 13000, so a clock of 13500
							// gives -500 and negotiation runs now.
							this.remainingWait = this.Owner.secondWaitStartTime + this.Owner.secondTimeoutSeconds * this.Owner.millisPerTimeoutUnit - Clock.MonotonicMilliseconds();
							if (this.remainingWait <= 0L)
							{
								awaiter = this.Owner.NegotiateAsync(false, false).GetAwaiter();
								if (!awaiter.IsCompleted)
								{
									this.State = state = 1;
									this.pendingAwaiter = awaiter;
									self = this;
									this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, ConnectionHandler.ProcessAsyncStateMachine>(ref awaiter, ref self);
									return;
								}
								awaiter.GetResult();
							}
						}
					}
					else if (state == 1)
					{
						awaiter = this.pendingAwaiter;
						this.pendingAwaiter = default(TaskAwaiter);
						this.State = state = -1;
						awaiter.GetResult();
					}
					// Reached only when resuming from the reconnect await. Every other path has
					// state -1 here and goes on to the engine check.
					if (state == 2)
					{
						awaiter = this.pendingAwaiter;
						this.pendingAwaiter = default(TaskAwaiter);
						this.State = state = -1;
						awaiter.GetResult();
					}
					else if (this.Owner.engine != null)
					{
						awaiter = this.Owner.engine.AwaitReconnect(this.Value).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							this.State = state = 2;
							this.pendingAwaiter = awaiter;
							self = this;
							this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, ConnectionHandler.ProcessAsyncStateMachine>(ref awaiter, ref self);
							return;
						}
						awaiter.GetResult();
					}
				}
				catch (Exception exception)
				{
					this.State = -2;
					this.Builder.SetException(exception);
					return;
				}
				this.State = -2;
				this.Builder.SetResult();
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
			}

			public int State;

			public AsyncTaskMethodBuilder Builder;

			public int Value;

			public ConnectionHandler Owner;

			private long remainingWait;

			private TaskAwaiter pendingAwaiter;
		}

		/// <summary>
		/// State -1 arms the timer, 0 waits for the delay or the signal, 1 waits on
		/// WaitForTimeoutAsync, and -2 is finished.
		/// </summary>
		private sealed class IdleTimer : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int state = this.State;
				try
				{
					if (state == 1)
					{
						TaskAwaiter awaiter = this.dataAwaiter;
						this.dataAwaiter = default(TaskAwaiter);
						this.State = state = -1;
						// Resuming after WaitForTimeoutAsync.
						this.CompleteDataArrived(awaiter);
					}
					else
					{
						TaskAwaiter<Task> waitAwaiter;
						if (state == 0)
						{
							waitAwaiter = this.whenAnyAwaiter;
							this.whenAnyAwaiter = default(TaskAwaiter<Task>);
							this.State = state = -1;
						}
						else
						{
							this.signal = new TaskCompletionSource<int>();
							// The new signal replaces the owner's current one, and the swapped-out
							// signal is completed, so an older timer still waiting ends early, as
							// incoming activity ends it.
							this.previous = Interlocked.Exchange<TaskCompletionSource<int>>(ref this.Owner.readSignal, this.signal);
							if (this.previous != null)
							{
								// Completing the previous signal with 0 makes that timer's WhenAny
								// return its signal instead of its delay, so that timer ends
								// without a timeout.
								this.previous.TrySetResult(0);
							}
							// Seconds is converted to milliseconds, for example 3 becomes 3000. A
							// negative value other than -1000 makes Task.Delay throw, and the
							// catch hands that error to the void builder.
							this.delay = Task.Delay(this.Seconds * 1000);
							waitAwaiter = Task.WhenAny(new Task[]
							{
								this.delay,
								this.signal.Task
							}).GetAwaiter();
							if (!waitAwaiter.IsCompleted)
							{
								this.State = state = 0;
								this.whenAnyAwaiter = waitAwaiter;
								ConnectionHandler.IdleTimer self = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter<Task>, ConnectionHandler.IdleTimer>(ref waitAwaiter, ref self);
								return;
							}
						}
						this.completed = waitAwaiter.GetResult();
						// Reference equality tells which task won. Only an expired delay on a
						// connection that is still up counts as a timeout.
						if (this.delay == this.completed && this.Owner.IsConnected2())
						{
							// Clears readSignal only if it still holds this timer's signal, so a
							// newer timer's signal is never removed.
							Interlocked.CompareExchange<TaskCompletionSource<int>>(ref this.Owner.readSignal, null, this.signal);
							// Result 1 marks a timeout, unlike the 0 used when a newer timer
							// replaces the signal.
							this.signal.TrySetResult(1);
							TaskAwaiter awaiter = this.Owner.WaitForTimeoutAsync().GetAwaiter();
							if (!awaiter.IsCompleted)
							{
								this.State = state = 1;
								this.dataAwaiter = awaiter;
								ConnectionHandler.IdleTimer self = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, ConnectionHandler.IdleTimer>(ref awaiter, ref self);
								return;
							}
							this.CompleteDataArrived(awaiter);
						}
					}
				}
				catch (Exception exception)
				{
					// Fields are nulled on both exits so the finished machine does not keep the
					// tasks and signals alive.
					this.State = -2;
					this.signal = null;
					this.previous = null;
					this.delay = null;
					this.completed = null;
					this.Builder.SetException(exception);
					return;
				}
				this.State = -2;
				this.signal = null;
				this.previous = null;
				this.delay = null;
				this.completed = null;
				this.Builder.SetResult();
			}

			/// <summary>
			/// GetResult rethrows any failure from WaitForTimeoutAsync. ProcessPendingAsync is
			/// called only if the connection is still up and the timeout is positive, and its
			/// result is not awaited.
			/// </summary>
			private void CompleteDataArrived(TaskAwaiter awaiter)
			{
				awaiter.GetResult();
				if (this.Owner.IsConnected2() && this.Owner.secondTimeoutSeconds > 0)
				{
					this.Owner.ProcessPendingAsync(this.Owner.secondTimeoutSeconds);
				}
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
			}

			public int State;

			public AsyncVoidMethodBuilder Builder;

			public int Seconds;

			public ConnectionHandler Owner;

			private TaskCompletionSource<int> signal;

			private TaskCompletionSource<int> previous;

			private Task delay;

			private Task completed;

			private TaskAwaiter<Task> whenAnyAwaiter;

			private TaskAwaiter dataAwaiter;
		}


		/// <summary>
		/// There is no await, so one MoveNext runs the whole method and always ends in state -2.
		/// </summary>
		private sealed class OpenAsyncStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				try
				{
					this.Owner.ResetState();
				}
				catch (Exception exception)
				{
					this.State = -2;
					this.Builder.SetException(exception);
					return;
				}
				this.State = -2;
				this.Builder.SetResult();
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
			}

			public int State;

			public AsyncTaskMethodBuilder Builder;

			public ConnectionHandler Owner;
		}
	}
}
