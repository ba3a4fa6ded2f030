/*
 * Runs each BackblazeB2 asynchronous operation as an IAsyncStateMachine. Each machine first awaits
 * a guard specific to its operation on the owning component, then sets the caller's cancellation
 * token on the shared Owner.obj and awaits the matching call there. State 0 means suspended on the
 * guard wait, 1 means suspended on the operation, -1 means running and -2 means finished. A
 * CodecException from either await goes to Owner.CheckCancelException and is rethrown as a
 * CloudStorageException tagged "BackblazeB2". The finally block resets obj's token and releases
 * the guard once per successful wait, and skips the release after disposal.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage{

public partial class BackblazeB2 : System.ComponentModel.Component, CloudStorage2.IProgressEvents, CloudStorage2.IApiEvents, CloudStorage2.ISslEvents
	{
	private sealed partial class CopyPartStateMachine : IAsyncStateMachine
	{
		/// <summary>
		/// Called once to start and again each time an awaited task completes. State says which
		/// await to resume from. Each resume clears the stored awaiter and sets State to -1 before
		/// GetResult, so a throw from the awaited task counts as a finished step.
		/// </summary>
		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				// Runs Owner.RTKCheck only on first entry. The start state -1 cast to uint is
				// 4294967295, which is greater than 1, while the resume states 0 and 1 skip it, so
				// the check does not repeat after each await.
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter waiter;
					// Passed by ref to AwaitUnsafeOnCompleted so the builder calls MoveNext on
					// this same instance when the awaited task finishes.
					CopyPartStateMachine stateMachine = this;
					if (num == 1)
					{
						waiter = awaiter;
						awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					else
					{
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							// GetResult rethrows if the guard wait failed or was cancelled.
							// guardHeld is then still false, so the finally block does not release
							// a guard that was never taken.
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							// Only a component that is not disposed waits for its guard. After
							// disposal the call below still runs, without the guard, and guardHeld
							// stays false.
							waiter = Owner.CopyPartGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								// Suspends in state 0. Returning leaves num at 0, which keeps the
								// finally block from cleaning up while the wait is pending.
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						// The caller's token is set on the shared obj right before the call, so
						// CopyPartAsync runs under this call's token.
						Owner.obj.UseCancellationToken(cancellationToken);
						waiter = Owner.obj.CopyPartAsync(srcFileId, multipartFileId, partNumber).GetAwaiter();
						if (!waiter.IsCompleted)
						{
							// State 1 marks suspension on the operation. The next MoveNext takes
							// the num == 1 branch and goes straight to the shared GetResult below.
							num = (State = 1);
							awaiter = waiter;
							Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
							return;
						}
					}
					// Ends the operation and rethrows any exception it finished with, which is
					// where a failed copy surfaces.
					waiter.GetResult();
				}
				catch (CodecException ex)
				{
					// The CodecException is stored, passed to CheckCancelException and then
					// wrapped. The finally block still runs before the wrapped exception reaches
					// the outer catch.
					cancelError = ex;
					Owner.CheckCancelException(cancelError);
					throw new CloudStorageException(cancelError, "BackblazeB2");
				}
				finally
				{
					// num is negative only when this step did not suspend, and guardHeld only once the
					// wait succeeded, so release runs once, after the call finishes or fails, and not
					// at each await nor for a cancelled wait.
					if (num < 0 && guardHeld)
					{
						// Resets obj to CancellationToken.None so this call's token is not left in
						// place once the guard is given up.
						Owner.obj.UseCancellationToken(CancellationToken.None);
						// Release is skipped once the component is disposed, even if the guard was
						// taken before disposal happened.
						if (!Owner.disposed)
						{
							Owner.CopyPartGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Marks the machine finished and faults the returned task with whatever escaped,
				// including the wrapped CloudStorageException.
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		/// <summary>
		/// Empty because this machine is a class, so the builder already holds it by reference and
		/// has no boxed copy to register.
		/// </summary>
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Carries the arguments of the create-app-key call and returns the string from
	/// obj.CreateAppKeyAsync through an AsyncTaskMethodBuilder&lt;string&gt;, guarded by
	/// CreateAppKeyGuard.
	/// </summary>
	private sealed class CreateAppKeyState : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder<string> Builder;
		public string keyName;
		public string capabilities;
		public string allowedBucketId;
		public string allowedPrefix;
		/// <summary>
		/// A long here, passed unchanged to obj.
		/// </summary>
		public long validityDuration;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		/// <summary>
		/// True only after the wait on CreateAppKeyGuard has succeeded, and it decides whether the
		/// finally block releases.
		/// </summary>
		private bool guardHeld;
		/// <summary>
		/// Holds the key call's string until it is copied to returnValue for SetResult.
		/// </summary>
		private string result;
		private CodecException caughtException;

		/// <summary>
		/// Holds the guard wait across the state-0 suspension.
		/// </summary>
		private TaskAwaiter awaiter;

		/// <summary>
		/// Holds the key call across the state-1 suspension. It is a separate field because that
		/// call yields a string, not a plain Task.
		/// </summary>
		private TaskAwaiter<string> resultAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			// Assigned only on the success path. Every other path either returns while suspended
			// or throws, so SetResult never reads it unset.
			string returnValue;
			try
			{
				// Skips RTKCheck on resumes from state 0 or 1, the same as in the copy-part
				// machine.
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter<string> keyWaiter;
					CreateAppKeyState stateMachine = this;
					if (num == 1)
					{
						keyWaiter = resultAwaiter;
						resultAwaiter = default(TaskAwaiter<string>);
						num = (State = -1);
					}
					else
					{
						TaskAwaiter waiter;
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							// A cancelled guard wait throws here with guardHeld still false, so no
							// release follows.
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							waiter = Owner.CreateAppKeyGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						// The token must be on obj before CreateAppKeyAsync starts, because the
						// call is made right after.
						Owner.obj.UseCancellationToken(cancellationToken);
						keyWaiter = Owner.obj.CreateAppKeyAsync(keyName, capabilities, allowedBucketId, allowedPrefix, validityDuration).GetAwaiter();
						if (!keyWaiter.IsCompleted)
						{
							num = (State = 1);
							resultAwaiter = keyWaiter;
							Builder.AwaitUnsafeOnCompleted(ref keyWaiter, ref stateMachine);
							return;
						}
					}
					// The key call's string is read only here, after either a synchronous finish
					// or a resume from state 1.
					result = keyWaiter.GetResult();
					returnValue = result;
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					// Rethrowing from inside the catch still runs the finally below, so the guard
					// is released before the task faults.
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					// This skips cleanup while suspended in state 0 or 1, or when the guard was never
					// taken. It releases the guard once, after completion or failure.
					if (num < 0 && guardHeld)
					{
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							Owner.CreateAppKeyGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult(returnValue);
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Same guarded flow for bucket creation. It passes bucketName and kind to
	/// obj.CreateBucketAsync, returns its string, and uses CreateBucketGuard.
	/// </summary>
	private sealed class CreateBucketStateMachine : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder<string> Builder;
		public string bucketName;
		public string kind;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		/// <summary>
		/// Set only after a successful wait on CreateBucketGuard, never on the disposed path.
		/// </summary>
		private bool guardHeld;
		private string result;
		private CodecException caughtException;

		private TaskAwaiter awaiter;

		/// <summary>
		/// Holds the bucket call across the state-1 suspension.
		/// </summary>
		private TaskAwaiter<string> resultAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			string returnValue;
			try
			{
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter<string> bucketWaiter;
					CreateBucketStateMachine stateMachine = this;
					if (num == 1)
					{
						bucketWaiter = resultAwaiter;
						resultAwaiter = default(TaskAwaiter<string>);
						num = (State = -1);
					}
					else
					{
						TaskAwaiter waiter;
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							// Rethrows a failed or cancelled wait before guardHeld is set.
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							waiter = Owner.CreateBucketGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						// The token reaches obj only after the guard step, so it covers just the
						// bucket call.
						Owner.obj.UseCancellationToken(cancellationToken);
						bucketWaiter = Owner.obj.CreateBucketAsync(bucketName, kind).GetAwaiter();
						if (!bucketWaiter.IsCompleted)
						{
							num = (State = 1);
							resultAwaiter = bucketWaiter;
							Builder.AwaitUnsafeOnCompleted(ref bucketWaiter, ref stateMachine);
							return;
						}
					}
					// Runs both on synchronous completion and after resuming from state 1, since
					// both branches meet here.
					result = bucketWaiter.GetResult();
					returnValue = result;
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					// Cleanup runs only when num is negative and the guard was taken. A
					// CloudStorageException thrown from the catch above also passes through here.
					if (num < 0 && guardHeld)
					{
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							Owner.CreateBucketGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult(returnValue);
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Deletes an app key by keyId under DeleteAppKeyGuard and completes with no value. A single
	/// TaskAwaiter field serves both awaits, since both are plain Tasks, and State says which one
	/// it holds.
	/// </summary>
	private sealed class DeleteAppKeyState : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder Builder;
		public string keyId;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		/// <summary>
		/// Guards the release in the finally block, so an app-key delete that never acquired the
		/// guard does not release it.
		/// </summary>
		private bool guardHeld;
		private CodecException caughtException;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter waiter;
					DeleteAppKeyState stateMachine = this;
					// State 1 means awaiter holds the delete call, not the guard wait.
					if (num == 1)
					{
						waiter = awaiter;
						awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					else
					{
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							// Waits on this operation's own guard, so this machine shares no guard
							// with the other operations shown.
							waiter = Owner.DeleteAppKeyGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						Owner.obj.UseCancellationToken(cancellationToken);
						waiter = Owner.obj.DeleteAppKeyAsync(keyId).GetAwaiter();
						if (!waiter.IsCompleted)
						{
							num = (State = 1);
							awaiter = waiter;
							Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
							return;
						}
					}
					// Any failure of DeleteAppKeyAsync surfaces here and reaches the
					// CodecException handler or the outer catch.
					waiter.GetResult();
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					if (num < 0 && guardHeld)
					{
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							Owner.DeleteAppKeyGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Deletes a bucket by bucketId under DeleteBucketGuard and completes with no value. Its
	/// suspension states match those of the other plain-Task machines.
	/// </summary>
	private sealed class DeleteBucketState : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder Builder;
		public string bucketId;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		private bool guardHeld;
		private CodecException caughtException;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter waiter;
					DeleteBucketState stateMachine = this;
					// Resuming in state 1 skips the guard step, because the guard was already
					// taken before the call started.
					if (num == 1)
					{
						waiter = awaiter;
						awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					else
					{
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							waiter = Owner.DeleteBucketGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								// Suspends with the guard not yet held, so a cancellation arriving
								// during this wait surfaces at GetResult on resume.
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						Owner.obj.UseCancellationToken(cancellationToken);
						waiter = Owner.obj.DeleteBucketAsync(bucketId).GetAwaiter();
						if (!waiter.IsCompleted)
						{
							num = (State = 1);
							awaiter = waiter;
							Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
							return;
						}
					}
					waiter.GetResult();
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					// Releases once even when DeleteBucketAsync failed, because the failure leaves
					// num at -1 with guardHeld true.
					if (num < 0 && guardHeld)
					{
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							Owner.DeleteBucketGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Deletes a file named by bucketId and fileName under DeleteFileGuard and completes with no
	/// value.
	/// </summary>
	private sealed class DeleteFileState : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder Builder;
		public string bucketId;
		public string fileName;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		private bool guardHeld;
		private CodecException caughtException;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter waiter;
					DeleteFileState stateMachine = this;
					if (num == 1)
					{
						waiter = awaiter;
						awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					else
					{
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							// The guard wait observes the caller's token, so a cancelled wait ends
							// the operation before DeleteFileAsync is ever called.
							waiter = Owner.DeleteFileGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						Owner.obj.UseCancellationToken(cancellationToken);
						// The file delete starts only after the guard step and the token set
						// above.
						waiter = Owner.obj.DeleteFileAsync(bucketId, fileName).GetAwaiter();
						if (!waiter.IsCompleted)
						{
							num = (State = 1);
							awaiter = waiter;
							Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
							return;
						}
					}
					waiter.GetResult();
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					if (num < 0 && guardHeld)
					{
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							// Reached only when the component is not disposed at cleanup time.
							Owner.DeleteFileGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Deletes one file version by fileId under DeleteFileVersionGuard and completes with no value.
	/// </summary>
	private sealed class DeleteFileVersionState : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder Builder;
		public string fileId;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		private bool guardHeld;
		private CodecException caughtException;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter waiter;
					DeleteFileVersionState stateMachine = this;
					if (num == 1)
					{
						waiter = awaiter;
						awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					else
					{
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							// Waits on the file-version guard, which this machine alone uses among
							// those shown.
							waiter = Owner.DeleteFileVersionGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						Owner.obj.UseCancellationToken(cancellationToken);
						// Reuses the same waiter local, so the guard awaiter must already be
						// finished and cleared at this point.
						waiter = Owner.obj.DeleteFileVersionAsync(fileId).GetAwaiter();
						if (!waiter.IsCompleted)
						{
							num = (State = 1);
							awaiter = waiter;
							Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
							return;
						}
					}
					waiter.GetResult();
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					if (num < 0 && guardHeld)
					{
						// Clears the token even if the disposed check below then skips the
						// release.
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							Owner.DeleteFileVersionGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Downloads a file named by bucketName and fileName under DownloadFileGuard. DownloadFileAsync
	/// is awaited as a plain Task, so nothing is returned through this machine.
	/// </summary>
	private sealed class DownloadFileState : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder Builder;
		public string bucketName;
		public string fileName;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		private bool guardHeld;
		private CodecException caughtException;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			// Example with a free guard and a pending download: the machine starts at -1 and
			// RTKCheck runs, the wait is already complete so guardHeld becomes true, and the
			// download is pending, so State becomes 1 and MoveNext returns with the guard held. On
			// resume num is 1 and RTKCheck is skipped, then GetResult returns and the finally
			// releases the guard.
			int num = State;
			try
			{
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter waiter;
					DownloadFileState stateMachine = this;
					if (num == 1)
					{
						waiter = awaiter;
						awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					else
					{
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							waiter = Owner.DownloadFileGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						// Sets the token before the download so that obj's DownloadFileAsync runs
						// under this caller's token.
						Owner.obj.UseCancellationToken(cancellationToken);
						waiter = Owner.obj.DownloadFileAsync(bucketName, fileName).GetAwaiter();
						if (!waiter.IsCompleted)
						{
							num = (State = 1);
							awaiter = waiter;
							Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
							return;
						}
					}
					waiter.GetResult();
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					// A return while suspended in state 1 keeps num at 1 and skips this block, so
					// the guard stays held across the download.
					if (num < 0 && guardHeld)
					{
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							Owner.DownloadFileGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Downloads by fileId under DownloadFileByIdGuard, a guard separate from the one used for
	/// downloads by name.
	/// </summary>
	private sealed class DownloadFileByIdState : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder Builder;
		public string fileId;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		private bool guardHeld;
		private CodecException caughtException;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter waiter;
					DownloadFileByIdState stateMachine = this;
					if (num == 1)
					{
						waiter = awaiter;
						awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					else
					{
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							// Only this machine uses DownloadFileByIdGuard, so downloads by name
							// do not wait on it.
							waiter = Owner.DownloadFileByIdGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						Owner.obj.UseCancellationToken(cancellationToken);
						waiter = Owner.obj.DownloadFileByIdAsync(fileId).GetAwaiter();
						if (!waiter.IsCompleted)
						{
							num = (State = 1);
							awaiter = waiter;
							Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
							return;
						}
					}
					// Any exception the download by id ended with is rethrown here.
					waiter.GetResult();
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					if (num < 0 && guardHeld)
					{
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							Owner.DownloadFileByIdGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	/// <summary>
	/// Fetches bucket information by bucketId under GetBucketInfoGuard. The call is awaited as a
	/// plain Task, so the machine itself completes with no value.
	/// </summary>
	private sealed class GetBucketInfoState : IAsyncStateMachine
	{
		public int State;
		public AsyncTaskMethodBuilder Builder;
		public string bucketId;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		private bool guardHeld;
		private CodecException caughtException;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				if ((uint)num > 1u)
				{
					Owner.RTKCheck();
				}
				try
				{
					TaskAwaiter waiter;
					GetBucketInfoState stateMachine = this;
					if (num == 1)
					{
						waiter = awaiter;
						awaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					else
					{
						if (num == 0)
						{
							waiter = awaiter;
							awaiter = default(TaskAwaiter);
							num = (State = -1);
							waiter.GetResult();
							guardHeld = true;
						}
						else if (!Owner.disposed)
						{
							waiter = Owner.GetBucketInfoGuard.WaitAsync(cancellationToken).GetAwaiter();
							if (!waiter.IsCompleted)
							{
								num = (State = 0);
								awaiter = waiter;
								Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
								return;
							}
							waiter.GetResult();
							guardHeld = true;
						}
						Owner.obj.UseCancellationToken(cancellationToken);
						// GetBucketInfoAsync yields no value here, so the Task completes through
						// SetResult with nothing.
						waiter = Owner.obj.GetBucketInfoAsync(bucketId).GetAwaiter();
						if (!waiter.IsCompleted)
						{
							num = (State = 1);
							awaiter = waiter;
							Builder.AwaitUnsafeOnCompleted(ref waiter, ref stateMachine);
							return;
						}
					}
					waiter.GetResult();
				}
				catch (CodecException ex)
				{
					caughtException = ex;
					Owner.CheckCancelException(caughtException);
					throw new CloudStorageException(caughtException, "BackblazeB2");
				}
				finally
				{
					// Clears the token and releases only on a final step, after the call has ended
					// or failed.
					if (num < 0 && guardHeld)
					{
						Owner.obj.UseCancellationToken(CancellationToken.None);
						if (!Owner.disposed)
						{
							Owner.GetBucketInfoGuard.Release();
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}


	private sealed partial class GetDownloadAuthTokenStateMachine : IAsyncStateMachine
	{
		/// <summary>
		/// Holds the machine's position: 0 or 1 while suspended, -1 while running and -2 once
		/// finished.
		/// </summary>
		public int State;
		/// <summary>
		/// Completes the returned task with the token string or faults it.
		/// </summary>
		public AsyncTaskMethodBuilder<string> Builder;
		public string allowedBucketId;
		public string allowedPrefix;
		/// <summary>
		/// An int here, unlike the long validity used for app keys.
		/// </summary>
		public int validityDuration;
		public CancellationToken cancellationToken;
		public BackblazeB2 Owner;
		/// <summary>
		/// Set only after the guard wait succeeds, and it decides whether cleanup releases.
		/// </summary>
		private bool guardHeld;
		/// <summary>
		/// Holds the string produced by the token call before it is returned.
		/// </summary>
		private string Result;
		/// <summary>
		/// Holds a caught CodecException while it is checked and wrapped.
		/// </summary>
		private CodecException ApiError;

		/// <summary>
		/// Keeps the guard wait across the state-0 suspension.
		/// </summary>
		private TaskAwaiter GuardAwaiter;

		/// <summary>
		/// Keeps the string-valued token call across the state-1 suspension.
		/// </summary>
		private TaskAwaiter<string> TokenAwaiter;
	}
}
}
