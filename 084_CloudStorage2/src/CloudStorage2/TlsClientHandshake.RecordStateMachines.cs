/*
 * Asynchronous state machines for TlsClientHandshake that move received bytes between buffers and
 * hand complete handshake messages on for processing. Each one keeps State at -1 while running, at
 * 0, 1 or 2 while suspended at a given await, and at -2 once done, and it stores the pending
 * awaiter so MoveNext can resume where it left off. BufferFill and FlushPending push readAhead
 * leftovers and a new fragment through ReadIntoReaderAsync and keep whatever is not consumed in
 * readAhead. ReadBytes reads through alertSink. HandshakeRead and RecordAccumulate split byte runs
 * into messages of a 3-byte length plus 4 and pass each to ProcessKeyExchangeAsync, parking
 * incomplete tails in writeAhead or pendingBytes. AlertHandling parses a two-byte alert and reacts
 * to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace CloudStorage2
{
	internal sealed partial class TlsClientHandshake : IAsyncStreamControl
	{
		private sealed partial class BufferFillStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int num = this.State;
				try
				{
					// On a fresh start with no alertSink the method completes at once and leaves
					// readAhead and the fragment untouched; resumed states skip this test.
					if (num == 0 || num == 1 || this.Owner.alertSink != null)
					{
						BufferFillStateMachine stateMachine;
						bool fragmentPending = true;
						if (num != 1)
						{
							if (num != 0)
							{
								this.Index = 0;
								// Set only on first entry: the Count bytes to feed start at the
								// fragment's current position in its backing array, and resumed
								// runs reuse the stored Limit and Buffer.
								this.Limit = this.Fragment.GetPosition();
								this.Buffer = this.Fragment.GetBuffer();
							}
							// Older unconsumed bytes are fed first so that byte order is kept; the
							// fragment is offered only if they are fully taken.
							if (num == 0 || this.Owner.readAhead != null)
							{
								TaskAwaiter<int> taskAwaiter;
								if (num == 0)
								{
									taskAwaiter = this.IntAwaiter;
									this.IntAwaiter = default(TaskAwaiter<int>);
									this.State = num = -1;
								}
								else
								{
									taskAwaiter = this.Owner.ReadIntoReaderAsync(this.Owner.readAhead, 0, this.Owner.readAhead.Length).GetAwaiter();
									if (!taskAwaiter.IsCompleted)
									{
										this.State = 0;
										this.IntAwaiter = taskAwaiter;
										stateMachine = this;
										this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter<int>, BufferFillStateMachine>(ref taskAwaiter, ref stateMachine);
										return;
									}
								}
								this.Total = taskAwaiter.GetResult();
								this.Index = this.Total;
								// Partial consumption, e.g. readAhead of 10 bytes with 6 consumed
								// and Count 5, builds a 9-byte buffer of the 4 leftover bytes
								// followed by the 5 fragment bytes and keeps it as readAhead.
								if (this.Index < this.Owner.readAhead.Length)
								{
									this.Data = new PacketBuffer(this.Owner.readAhead.Length - this.Index + this.Count);
									this.Data.WriteRange(this.Owner.readAhead, this.Index, this.Owner.readAhead.Length - this.Index);
									this.Data.WriteRange(this.Buffer, this.Limit, this.Count);
									this.Owner.readAhead = this.Data.GetBuffer();
									// The fragment is not read here because it is now queued
									// behind the earlier leftovers.
									fragmentPending = false;
								}
							}
						}
						if (fragmentPending)
						{
							TaskAwaiter<int> taskAwaiter2;
							if (num == 1)
							{
								taskAwaiter2 = this.IntAwaiter;
								this.IntAwaiter = default(TaskAwaiter<int>);
								this.State = num = -1;
							}
							else
							{
								taskAwaiter2 = this.Owner.ReadIntoReaderAsync(this.Buffer, this.Limit, this.Count).GetAwaiter();
								if (!taskAwaiter2.IsCompleted)
								{
									this.State = 1;
									this.IntAwaiter = taskAwaiter2;
									stateMachine = this;
									this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter<int>, BufferFillStateMachine>(ref taskAwaiter2, ref stateMachine);
									return;
								}
							}
							this.Remaining = taskAwaiter2.GetResult();
							this.Index = this.Remaining;
							// With Count 8 and 5 consumed, the 3 bytes from Limit+5 are copied
							// into readAhead; full consumption clears it.
							if (this.Index < this.Count)
							{
								this.Owner.readAhead = StringUtil.SliceBytes(this.Buffer, this.Limit + this.Index, this.Count - this.Index);
							}
							else
							{
								this.Owner.readAhead = null;
							}
							this.Buffer = null;
						}
					}
				}
				catch (Exception ex)
				{
					// State -2 marks the machine finished, and the exception is handed to the
					// awaiting task.
					this.State = -2;
					this.Builder.SetException(ex);
					return;
				}
				this.State = -2;
				this.Builder.SetResult();
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine g)
			{
			}

			public int State;

			public AsyncTaskMethodBuilder Builder;

			public TlsClientHandshake Owner;

			public PacketBuffer Fragment;

			public int Count;

			private int Index;

			private int Limit;

			private byte[] Buffer;

			private int Total;

			private int Remaining;

			private PacketBuffer Data;

			private TaskAwaiter<int> IntAwaiter;
		}

		private sealed class ReadBytesStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int num = this.State;
				int num3;
				try
				{
					// Without an alertSink the call reports Count as if every requested byte had
					// been read, and Data is not touched.
					if (num != 0 && this.Owner.alertSink == null)
					{
						num3 = this.Count;
					}
					else
					{
						TaskAwaiter<int> taskAwaiter;
						if (num != 0)
						{
							// The awaited result, the number of bytes the sink reports, becomes
							// the task's result.
							taskAwaiter = this.Owner.alertSink.ReadIntoBufferAsync(this.Data, this.Offset, this.Count).GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								this.State = 0;
								this.awaiter = taskAwaiter;
								ReadBytesStateMachine stateMachine = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter<int>, ReadBytesStateMachine>(ref taskAwaiter, ref stateMachine);
								return;
							}
						}
						else
						{
							taskAwaiter = this.awaiter;
							this.awaiter = default(TaskAwaiter<int>);
							this.State = -1;
						}
						this.result = taskAwaiter.GetResult();
						num3 = this.result;
					}
				}
				catch (Exception exception)
				{
					this.State = -2;
					this.Builder.SetException(exception);
					return;
				}
				this.State = -2;
				this.Builder.SetResult(num3);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine g)
			{
			}

			public int State;

			public AsyncTaskMethodBuilder<int> Builder;

			public byte[] Data;

			public int Offset;

			public int Count;

			public TlsClientHandshake Owner;

			private int result;

			private TaskAwaiter<int> awaiter;
		}

		private sealed class FlushPendingStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int num = this.State;
				try
				{
					if (num != 0)
					{
						// Runs only when both a sink and leftovers exist; the consumed count is
						// discarded and readAhead is not cleared here.
						if (this.Owner.alertSink != null && this.Owner.readAhead != null)
						{
							TaskAwaiter<int> taskAwaiter = this.Owner.ReadIntoReaderAsync(this.Owner.readAhead, 0, this.Owner.readAhead.Length).GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								this.State = 0;
								this.awaiter = taskAwaiter;
								FlushPendingStateMachine stateMachine = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter<int>, FlushPendingStateMachine>(ref taskAwaiter, ref stateMachine);
								return;
							}
							taskAwaiter.GetResult();
						}
					}
					else
					{
						TaskAwaiter<int> taskAwaiter2 = this.awaiter;
						this.awaiter = default(TaskAwaiter<int>);
						this.State = -1;
						taskAwaiter2.GetResult();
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

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine g)
			{
			}

			public int State;

			public AsyncTaskMethodBuilder Builder;

			public TlsClientHandshake Owner;

			private TaskAwaiter<int> awaiter;
		}

		private sealed class AlertHandlingStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int num = this.State;
				try
				{
					TaskAwaiter taskAwaiter = default(TaskAwaiter);
					AlertHandlingStateMachine stateMachine;
					// States 0 and 1 are resumptions inside the close handling, so the alert bytes
					// are not read a second time.
					bool closeNotify = num == 0 || num == 1;
					if (num == 2)
					{
						taskAwaiter = this.awaiter;
						this.awaiter = default(TaskAwaiter);
						this.State = -1;
						taskAwaiter.GetResult();
					}
					else if (!closeNotify)
					{
						// The Reader must be positioned at the alert: a level byte followed by a
						// description byte.
						this.alertLevel = this.Reader.ReadByte();
						this.alertDescription = this.Reader.ReadByte();
						this.alertText = TlsConstants.GetAlertName(this.alertDescription, this.Owner.isTls13);
						// Under TLS 1.3 a description of 1 also feeds the Reader to
						// AddFinishedHash before any other handling.
						if (this.Owner.isTls13 && this.alertDescription == 1)
						{
							this.Owner.AddFinishedHash(this.Reader);
						}
						// Description 0 takes the close path: it sends the client finished
						// message, raises the close-notify status, and then may restart the
						// handshake.
						if (this.alertDescription == 0)
						{
							taskAwaiter = this.Owner.SendClientFinishedAsync().GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								this.State = 0;
								this.awaiter = taskAwaiter;
								stateMachine = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, AlertHandlingStateMachine>(ref taskAwaiter, ref stateMachine);
								return;
							}
							closeNotify = true;
						}
						else if (this.alertLevel == 2)
						{
							// Level 2 turns into a CodecException passed to HandleExceptionAsync;
							// the outcome depends on that handler, and on its return the machine
							// completes normally.
							taskAwaiter = this.Owner.HandleExceptionAsync(new CodecException(286, "Received fatal alert: " + this.alertText)).GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								this.State = 2;
								this.awaiter = taskAwaiter;
								stateMachine = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, AlertHandlingStateMachine>(ref taskAwaiter, ref stateMachine);
								return;
							}
							taskAwaiter.GetResult();
						}
						else
						{
							// Any other level with a nonzero description is only reported as a
							// warning, and the connection state is left as it is.
							this.Owner.RaiseSslStatus("Warning Alert: " + this.alertText);
						}
					}
					if (closeNotify)
					{
						if (num == 0)
						{
							taskAwaiter = this.awaiter;
							this.awaiter = default(TaskAwaiter);
							this.State = num = -1;
						}
						// On resume from state 1 the finished message and status text have already
						// been done, so they are skipped.
						if (num != 1)
						{
							taskAwaiter.GetResult();
							this.Owner.RaiseSslStatus("Received ALERT_CLOSE_NOTIFY, closing SSL connection");
						}
						// The handshake is restarted only while connectionState is not 20. A
						// CodecException from it is kept in caughtError and does not fail this
						// task, while other exceptions do.
						if (num == 1 || this.Owner.connectionState != 20)
						{
							try
							{
								TaskAwaiter handshakeAwaiter;
								if (num == 1)
								{
									handshakeAwaiter = this.awaiter;
									this.awaiter = default(TaskAwaiter);
									this.State = num = -1;
								}
								else
								{
									handshakeAwaiter = this.Owner.StartHandshakeAsync().GetAwaiter();
									if (!handshakeAwaiter.IsCompleted)
									{
										this.State = 1;
										this.awaiter = handshakeAwaiter;
										stateMachine = this;
										this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, AlertHandlingStateMachine>(ref handshakeAwaiter, ref stateMachine);
										return;
									}
								}
								handshakeAwaiter.GetResult();
							}
							catch (CodecException ex)
							{
								this.caughtError = ex;
							}
						}
						// Set whether the restart succeeded, threw a CodecException or was
						// skipped, so a later close alert does not start another handshake.
						this.Owner.connectionState = 20;
					}
				}
				catch (Exception exception)
				{
					this.State = -2;
					this.alertText = null;
					this.Builder.SetException(exception);
					return;
				}
				this.State = -2;
				this.alertText = null;
				this.Builder.SetResult();
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine g)
			{
			}

			public int State;

			public AsyncTaskMethodBuilder Builder;

			public PacketBuffer Reader;

			public TlsClientHandshake Owner;

			private byte alertLevel;

			private byte alertDescription;

			private string alertText;

			private CodecException caughtError;

			private TaskAwaiter awaiter;
		}

		private sealed class HandshakeReadStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int num = this.State;
				try
				{
					// Resumption completes the step that was awaited: clear writeAhead, deduct the
					// message size and, after state 1, drop the sliced copy.
					if (num == 0 || num == 1)
					{
						TaskAwaiter taskAwaiter2 = this.awaiter;
						this.awaiter = default(TaskAwaiter);
						this.State = -1;
						taskAwaiter2.GetResult();
						this.Owner.writeAhead = null;
						this.Remaining -= this.bodyLength;
						if (num == 1)
						{
							this.bodyReader = null;
						}
					}
					while (this.Remaining > 0)
					{
						// Each message has a type byte and a 3-byte length; e.g. with Remaining 20
						// and length 6, bodyLength is 10.
						this.position = this.Reader.GetPosition();
						this.recordLength = this.Reader.GetInt24(this.position + 1);
						this.bodyLength = this.recordLength + 4;
						TaskAwaiter taskAwaiter;
						HandshakeReadStateMachine stateMachine;
						// When the message fills all that is left, the Reader itself is passed on
						// without copying.
						if (this.bodyLength == this.Remaining)
						{
							taskAwaiter = this.Owner.ProcessKeyExchangeAsync(this.Reader).GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								this.State = 0;
								this.awaiter = taskAwaiter;
								stateMachine = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, HandshakeReadStateMachine>(ref taskAwaiter, ref stateMachine);
								return;
							}
							taskAwaiter.GetResult();
							this.Owner.writeAhead = null;
							this.Remaining -= this.bodyLength;
						}
						else if (this.bodyLength < this.Remaining)
						{
							// A shorter message is copied into its own buffer so the processor
							// sees only its bytes; ReadBytes also advances the Reader to the next
							// header.
							this.bodyReader = new PacketBuffer(this.Reader.ReadBytes(this.bodyLength));
							taskAwaiter = this.Owner.ProcessKeyExchangeAsync(this.bodyReader).GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								this.State = 1;
								this.awaiter = taskAwaiter;
								stateMachine = this;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, HandshakeReadStateMachine>(ref taskAwaiter, ref stateMachine);
								return;
							}
							taskAwaiter.GetResult();
							this.Owner.writeAhead = null;
							this.Remaining -= this.bodyLength;
							this.bodyReader = null;
						}
						else
						{
							// A message longer than the bytes remaining is kept whole from its
							// header in writeAhead, and the loop ends.
							this.Owner.writeAhead = this.Reader.ToArrayFrom(this.position);
							this.Remaining = 0;
						}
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

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine g)
			{
			}

			public int State;

			public AsyncTaskMethodBuilder Builder;

			public PacketBuffer Reader;

			public int Remaining;

			public TlsClientHandshake Owner;

			private int position;

			private int recordLength;

			private int bodyLength;

			private PacketBuffer bodyReader;

			private TaskAwaiter awaiter;
		}

		private sealed class RecordAccumulateStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int num = this.State;
				try
				{
					if (num != 0)
					{
						this.buffer = null;
						// receiveLock guards pendingBytes. It is held only while the stored bytes
						// and Input are merged and is released before any await.
						this.lockObject = this.Owner.receiveLock;
						this.lockTaken = false;
						try
						{
							Monitor.Enter(this.lockObject, ref this.lockTaken);
							this.existingLength = ((this.Owner.pendingBytes != null) ? this.Owner.pendingBytes.Length : 0);
							// The buffer is sized to fit both parts exactly, with the older bytes
							// first so that a split message is rejoined in order.
							this.buffer = new PacketBuffer(this.existingLength + this.Input.Length);
							if (this.existingLength > 0)
							{
								this.buffer.WriteBytes(this.Owner.pendingBytes);
							}
							this.buffer.WriteBytes(this.Input);
						}
						finally
						{
							if (num < 0 && this.lockTaken)
							{
								Monitor.Exit(this.lockObject);
							}
						}
						this.lockObject = null;
						// Rewind lets the parsing loop start at the first merged byte.
						this.buffer.Rewind();
					}
					else
					{
						TaskAwaiter taskAwaiter2 = this.awaiter;
						this.awaiter = default(TaskAwaiter);
						this.State = -1;
						taskAwaiter2.GetResult();
						this.chunk = null;
					}
					while (this.buffer.Remaining() >= 4)
					{
						// Needs at least 4 bytes so the 3-byte length after the type byte can be
						// read; e.g. 9 remaining bytes with length 5 form one whole 9-byte
						// message.
						this.recordLength = StringUtil.ReadInt32BigEndian(this.buffer.GetSegment(this.buffer.GetPosition() + 1, 3), 0, 3);
						// An incomplete trailing message stops the loop and is kept for the next
						// call.
						if (this.buffer.Remaining() < this.recordLength + 4)
						{
							break;
						}
						this.chunk = new PacketBuffer(this.buffer.ReadBytes(this.recordLength + 4));
						TaskAwaiter taskAwaiter = this.Owner.ProcessKeyExchangeAsync(this.chunk).GetAwaiter();
						if (!taskAwaiter.IsCompleted)
						{
							this.State = 0;
							this.awaiter = taskAwaiter;
							RecordAccumulateStateMachine stateMachine = this;
							this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, RecordAccumulateStateMachine>(ref taskAwaiter, ref stateMachine);
							return;
						}
						taskAwaiter.GetResult();
						this.chunk = null;
					}
					// Whatever remains after the last complete message, possibly nothing, replaces
					// pendingBytes under the same lock.
					this.pendingLock = this.Owner.receiveLock;
					this.pendingLockTaken = false;
					try
					{
						Monitor.Enter(this.pendingLock, ref this.pendingLockTaken);
						this.Owner.pendingBytes = this.buffer.ReadBytes(this.buffer.Remaining());
					}
					finally
					{
						if (this.pendingLockTaken)
						{
							Monitor.Exit(this.pendingLock);
						}
					}
					this.pendingLock = null;
				}
				catch (Exception exception)
				{
					this.State = -2;
					// The merged buffer is dropped whether the run ends in success or failure.
					this.buffer = null;
					this.Builder.SetException(exception);
					return;
				}
				this.State = -2;
				this.buffer = null;
				this.Builder.SetResult();
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine g)
			{
			}

			public int State;

			public AsyncTaskMethodBuilder Builder;

			public byte[] Input;

			public TlsClientHandshake Owner;

			private PacketBuffer buffer;

			private object lockObject;

			private bool lockTaken;

			private int existingLength;

			private int recordLength;

			private PacketBuffer chunk;

			private object pendingLock;

			private bool pendingLockTaken;

			private TaskAwaiter awaiter;
		}
	}
}
