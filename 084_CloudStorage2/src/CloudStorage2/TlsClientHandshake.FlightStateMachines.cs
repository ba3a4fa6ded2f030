/*
 * Runs the server side's handshake sends as hand-driven async state machines. Each entry method
 * creates a machine, seeds its fields, sets State to -1 and starts it through
 * AsyncTaskMethodBuilder, then returns the builder's Task. ClientHelloStateMachine parses an
 * SSL2-format ClientHello, picks the version and suite, fills the pending connection state and
 * then awaits SendCertificateAsync(null). HandshakeFlightStateMachine first sends a key update,
 * then takes either the TLS 1.3 sequence or the older one; each step awaits a Server call and
 * resumes at a numbered State. The machines share the owning TlsClientHandshake's pendingState and
 * flags, so the order of those awaited calls matters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace CloudStorage2
{
	sealed partial class TlsClientHandshake : IAsyncStreamControl
	{
		/// <summary>Sends the (empty) EncryptedExtensions message of a TLS 1.3 server.</summary>
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.EncryptedExtensionsStateMachine))]
		private Task SendServerHelloAsync(TlsConnectionState state)
		{
			// Start calls MoveNext synchronously, so the record may already be sent by the time
			// the Task is returned.
			TlsClientHandshake.EncryptedExtensionsStateMachine machine = new TlsClientHandshake.EncryptedExtensionsStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Server = this;
			machine.Message = state;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.EncryptedExtensionsStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		/// <summary>
		/// The server's flight after a ClientHello. TLS 1.3: ServerHello, then (with the handshake keys)
		/// EncryptedExtensions, CertificateRequest when client certificates are required, Certificate and
		/// CertificateVerify unless the session resumes, and Finished. Earlier versions resume the cached
		/// session given (ChangeCipherSpec and Finished), or send Certificate, ServerKeyExchange,
		/// CertificateRequest and ServerHelloDone in one gathered write.
		/// </summary>
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.HandshakeFlightStateMachine))]
		private Task SendCertificateAsync(SessionCacheEntry clientAuth)
		{
			// clientAuth is a cached session. On the pre-TLS 1.3 path, non-null takes the resume
			// branch and null takes the full flight.
			TlsClientHandshake.HandshakeFlightStateMachine machine = new TlsClientHandshake.HandshakeFlightStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Server = this;
			machine.clientAuth = clientAuth;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.HandshakeFlightStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		private sealed partial class ApplicationFlightStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
		{
			public int State;

			public System.Runtime.CompilerServices.AsyncTaskMethodBuilder Builder;

			public PacketBuffer Buffer;

			public int Remaining;

			public TlsClientHandshake Owner;

			private bool hasSessionTicket;

			private short selectedVersion;

			private byte[] random;

			private int[] cipherIds;

			private bool useCompression;

			private short cipherSuite;

			private bool cipherSupported;

			private byte compressionMethod;

			private int pskCount;

			private int cipherIndex;

			private int extensionsLength;

			private short keyShareGroup;

			private short curveId;

			private byte[] groupKey;

			private int extensionType;

			private int extensionLength;

			private int extensionKind;

			private bool groupMatched;

			private int recordIndex;

			private string[] groupNames;

			private int groupNameIndex;

			private int counter;

			private KeyAgreement keyGroup;

			private int preSharedKeyFlag;

			private byte[] recordBytes;

			private int extensionLength2;

			private byte[] encryptedFinished;

			private int lastLength;

			private byte alertLevel;

			private byte[] expectedDowngrade;

			private string downgradeMessage;

			private int downgradeOffset;

			private int downgradeIndex;

			private int count;

			private System.Runtime.CompilerServices.TaskAwaiter awaiter;
		}

		/// <summary>
		/// Single-await machine: State -1 means running, 0 means suspended on the send, and -2
		/// means finished.
		/// </summary>
		private sealed class EncryptedExtensionsStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
		{
			public int State;

			public System.Runtime.CompilerServices.AsyncTaskMethodBuilder Builder;

			public TlsConnectionState Message;

			public TlsClientHandshake Server;

			private PacketBuffer payloadBuffer;

			private PacketBuffer headerBuffer;

			private System.Runtime.CompilerServices.TaskAwaiter awaiter;

			void System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
			{
				try
				{
					System.Runtime.CompilerServices.TaskAwaiter sendAwaiter;
					if (State != 0)
					{
						// The record body is the freshly created headerBuffer's length as a 16-bit
						// prefix, followed by its bytes. Nothing is written into headerBuffer
						// before that.
						payloadBuffer = Server.CreateSingleRecord(8);
						headerBuffer = new PacketBuffer();
						payloadBuffer.WriteInt16(headerBuffer.GetLength());
						payloadBuffer.WriteBytes(headerBuffer.ToArray());
						// If the send is still pending, the awaiter is saved and State is set to
						// 0, so the next MoveNext takes the else branch and resumes there.
						sendAwaiter = Server.SendBufferAsync(payloadBuffer).GetAwaiter();
						if (!sendAwaiter.IsCompleted)
						{
							State = 0;
							awaiter = sendAwaiter;
							EncryptedExtensionsStateMachine self = this;
							Builder.AwaitUnsafeOnCompleted(ref sendAwaiter, ref self);
							return;
						}
					}
					else
					{
						sendAwaiter = awaiter;
						awaiter = default(System.Runtime.CompilerServices.TaskAwaiter);
						State = -1;
					}
					// GetResult rethrows a send failure, which the catch turns into a faulted
					// Task. The status event is therefore raised only after a successful send.
					sendAwaiter.GetResult();
					Server.RaiseSslStatus("Encrypted Extensions message sent");
				}
				catch (Exception ex)
				{
					// Buffers are dropped on both exit paths, so a finished machine holds no
					// payload.
					State = -2;
					payloadBuffer = null;
					headerBuffer = null;
					Builder.SetException(ex);
					return;
				}
				State = -2;
				payloadBuffer = null;
				headerBuffer = null;
				Builder.SetResult();
			}

			void System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
			{
			}
		}

		/// <summary>
		/// Each step returns true when it has suspended and registered a continuation, and false
		/// when it ran to an end; MoveNext completes the Task only on false. State -1 starts at the
		/// key update, and 0 to 12 name the step to resume.
		/// </summary>
		private sealed class HandshakeFlightStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
		{
			public int State;

			public System.Runtime.CompilerServices.AsyncTaskMethodBuilder Builder;

			public SessionCacheEntry clientAuth;

			public TlsClientHandshake Server;

			private object pendingError;

			private int scratch;

			private System.Runtime.CompilerServices.TaskAwaiter awaiter;

			void System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
			{
				try
				{
					bool suspended;
					switch (State)
					{
						case 0:
							suspended = AfterKeyUpdate();
							break;
						case 1:
							suspended = AfterServerHello();
							break;
						case 2:
							suspended = AfterNewSession();
							break;
						case 3:
							suspended = AfterExtensionsRead();
							break;
						case 4:
							suspended = AfterVersionsRead();
							break;
						case 5:
							suspended = AfterTls13Completion();
							break;
						case 6:
							suspended = AfterClientCertificate();
							break;
						case 7:
							suspended = AfterResumedCompletion();
							break;
						case 8:
							// Resume points inside the guarded legacy flight re-enter through
							// RunGuarded. A failure after a suspension is therefore still captured
							// and followed by the flush.
							suspended = RunGuarded(AfterLegacyExtensionsRead);
							break;
						case 9:
							suspended = RunGuarded(AfterLegacyEncryptedExtensions);
							break;
						case 10:
							suspended = RunGuarded(AfterPostHandshakeRead);
							break;
						case 11:
							suspended = RunGuarded(AfterEarlyDataRead);
							break;
						case 12:
							suspended = AfterFlush();
							break;
						default:
							// On a fresh start the key update for pendingState goes first on both
							// protocol paths. If it completes synchronously, the chain continues
							// inline through AfterKeyUpdate.
							suspended = AwaitTask(Server.SendKeyUpdateAsync(Server.pendingState), 0) || AfterKeyUpdate();
							break;
					}
					if (suspended)
					{
						return;
					}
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

			void System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
			{
			}

			/// <summary>
			/// The awaiter is stored even when it is already complete, so the following After step
			/// can read it through CompleteAwait in either case.
			/// </summary>
			private bool AwaitTask(Task task, int nextState)
			{
				System.Runtime.CompilerServices.TaskAwaiter pending = task.GetAwaiter();
				awaiter = pending;
				if (pending.IsCompleted)
				{
					return false;
				}
				State = nextState;
				HandshakeFlightStateMachine self = this;
				Builder.AwaitUnsafeOnCompleted(ref pending, ref self);
				return true;
			}

			/// <summary>
			/// Clears the stored awaiter, marks the machine running and calls GetResult, which
			/// rethrows the awaited task's exception into the current chain.
			/// </summary>
			private void CompleteAwait()
			{
				System.Runtime.CompilerServices.TaskAwaiter pending = awaiter;
				awaiter = default(System.Runtime.CompilerServices.TaskAwaiter);
				State = -1;
				pending.GetResult();
			}

			/// <summary>
			/// True when the client direction's current suite is not anonymous. It gates the
			/// renegotiation steps and the choice of connectionState.
			/// </summary>
			private bool HasNamedSuite()
			{
				return !Server.pendingState.ClientKeyState.CurrentSuite.IsAnonymous();
			}

			private bool AfterKeyUpdate()
			{
				CompleteAwait();
				if (!Server.isTls13)
				{
					return StartLegacyFlight();
				}
				// Handshake secrets are derived after the key update has completed and before the
				// EncryptedExtensions send.
				Server.DeriveHandshakeSecrets();
				return AwaitTask(Server.SendServerHelloAsync(Server.pendingState), 1) || AfterServerHello();
			}

			private bool AfterServerHello()
			{
				CompleteAwait();
				// With allowResume set, the extension reads and the session send are skipped, and
				// the flight goes straight to completion.
				if (Server.allowResume)
				{
					return SendTls13Completion();
				}
				if (Server.isRenegotiating && HasNamedSuite())
				{
					return AwaitTask(Server.SendNewSessionAsync(), 2) || AfterNewSession();
				}
				return ReadTls13Extensions();
			}

			private bool AfterNewSession()
			{
				CompleteAwait();
				return ReadTls13Extensions();
			}

			private bool ReadTls13Extensions()
			{
				return AwaitTask(Server.ReadClientHelloExtensionsAsync(), 3) || AfterExtensionsRead();
			}

			private bool AfterExtensionsRead()
			{
				CompleteAwait();
				return AwaitTask(Server.ReadSupportedVersionsAsync(), 4) || AfterVersionsRead();
			}

			private bool AfterVersionsRead()
			{
				CompleteAwait();
				return SendTls13Completion();
			}

			private bool SendTls13Completion()
			{
				return AwaitTask(Server.SendCompletionAsync(Server.pendingState), 5) || AfterTls13Completion();
			}

			private bool AfterTls13Completion()
			{
				CompleteAwait();
				Server.DeriveTls13Secrets(true);
				// Renegotiation with a non-anonymous suite leaves connectionState at 3; every
				// other TLS 1.3 flight ends at 8.
				Server.connectionState = Server.isRenegotiating && HasNamedSuite() ? 3 : 8;
				return false;
			}

			private bool StartLegacyFlight()
			{
				// connectionState is set before any await, so it already holds 8 while the rest of
				// the legacy flight runs.
				Server.connectionState = 8;
				if (Server.activeState == null)
				{
					Server.activeState = Server.BuildPendingState();
				}
				// A cached session supplies the server random from its key data, enables
				// resumption and derives keys at once. The client certificate read and the
				// completion then follow without the full flight.
				if (clientAuth != null)
				{
					Server.pendingState.ServerRandom = clientAuth.GetKeyData();
					Server.allowResume = true;
					Server.DeriveKeys(Server.pendingState);
					return AwaitTask(Server.ReadClientCertificateAsync(), 6) || AfterClientCertificate();
				}
				Server.InitReceiveBuffer();
				// pendingError must start empty because AfterFlush rethrows whatever it holds.
				pendingError = null;
				scratch = 0;
				return RunGuarded(StartGuardedFlight);
			}

			private bool AfterClientCertificate()
			{
				CompleteAwait();
				return AwaitTask(Server.SendCompletionAsync(Server.pendingState), 7) || AfterResumedCompletion();
			}

			private bool AfterResumedCompletion()
			{
				CompleteAwait();
				return false;
			}

			/// <summary>
			/// Runs one step of the full legacy flight. If the step suspends, the flush waits for
			/// the resumed chain; otherwise any exception is parked in pendingError, and
			/// FlushPendingAsync runs before AfterFlush rethrows it. For example, if the
			/// EncryptedExtensions send faults, the flush still runs and then the same exception
			/// surfaces.
			/// </summary>
			private bool RunGuarded(Func<bool> step)
			{
				try
				{
					if (step())
					{
						return true;
					}
				}
				catch (Exception ex)
				{
					pendingError = ex;
				}
				return AwaitTask(Server.FlushPendingAsync(), 12) || AfterFlush();
			}

			private bool StartGuardedFlight()
			{
				// Client hello extensions are read only when a certificate source exists and the
				// suite is not anonymous.
				if (Server.certificateSource != null && HasNamedSuite())
				{
					return AwaitTask(Server.ReadClientHelloExtensionsAsync(), 8) || AfterLegacyExtensionsRead();
				}
				return SendLegacyEncryptedExtensions();
			}

			private bool AfterLegacyExtensionsRead()
			{
				CompleteAwait();
				return SendLegacyEncryptedExtensions();
			}

			private bool SendLegacyEncryptedExtensions()
			{
				return AwaitTask(Server.SendEncryptedExtensionsAsync(), 9) || AfterLegacyEncryptedExtensions();
			}

			private bool AfterLegacyEncryptedExtensions()
			{
				CompleteAwait();
				// The post-handshake read happens only during renegotiation with a named suite.
				// Both branches end with the end-of-early-data read.
				if (Server.isRenegotiating && HasNamedSuite())
				{
					return AwaitTask(Server.ReadPostHandshakeAsync(), 10) || AfterPostHandshakeRead();
				}
				return ReadEarlyData();
			}

			private bool AfterPostHandshakeRead()
			{
				CompleteAwait();
				return ReadEarlyData();
			}

			private bool ReadEarlyData()
			{
				return AwaitTask(Server.ReadEndOfEarlyDataAsync(), 11) || AfterEarlyDataRead();
			}

			private bool AfterEarlyDataRead()
			{
				CompleteAwait();
				return false;
			}

			private bool AfterFlush()
			{
				CompleteAwait();
				// pendingError is typed object, so the cast yields null when nothing was captured.
				Exception error = pendingError as Exception;
				if (error != null)
				{
					// Capture keeps the original stack trace when the deferred exception is
					// rethrown after the flush.
					ExceptionDispatchInfo.Capture(error).Throw();
				}
				pendingError = null;
				return false;
			}
		}

		private sealed partial class ClientHelloStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
		{
			/// <summary>
			/// -1 starts at ReadHello; 0 resumes after version selection, 1 after the read on a
			/// rejected suite, and 2 after the flight send; -2 means finished.
			/// </summary>
			public int State;

			public System.Runtime.CompilerServices.AsyncTaskMethodBuilder Builder;

			public PacketBuffer Buffer;

			public TlsClientHandshake Server;

			private short protocolVersion;

			private short clientVersion;

			private int cipherCount;

			private int sessionIdLength;

			private int challengeLength;

			private int index;

			private int[] cipherSuites;

			private CipherSuite2 selectedSuite;

			private byte[] sessionId;

			private byte[] challenge;

			private byte[] paddedChallenge;

			private byte[] trimmedChallenge;

			/// <summary>
			/// Version selection returns a value, so its awaiter needs its own
			/// TaskAwaiter&lt;short&gt; field, separate from pendingAwaiter.
			/// </summary>
			private System.Runtime.CompilerServices.TaskAwaiter<short> versionAwaiter;

			private System.Runtime.CompilerServices.TaskAwaiter pendingAwaiter;

			void System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
			{
				try
				{
					bool suspended;
					switch (State)
					{
						case 0:
							suspended = AfterVersionSelected();
							break;
						case 1:
							suspended = AfterCipherRejected();
							break;
						case 2:
							suspended = AfterFlightSent();
							break;
						default:
							suspended = ReadHello();
							break;
					}
					if (suspended)
					{
						return;
					}
				}
				catch (Exception ex)
				{
					State = -2;
					// Reference fields are cleared on both exits, so the finished machine does not
					// keep the parsed hello data alive.
					cipherSuites = null;
					selectedSuite = null;
					sessionId = null;
					challenge = null;
					Builder.SetException(ex);
					return;
				}
				State = -2;
				cipherSuites = null;
				selectedSuite = null;
				sessionId = null;
				challenge = null;
				Builder.SetResult();
			}

			void System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
			{
			}

			private bool AwaitTask(Task task, int nextState)
			{
				System.Runtime.CompilerServices.TaskAwaiter pending = task.GetAwaiter();
				pendingAwaiter = pending;
				if (pending.IsCompleted)
				{
					return false;
				}
				State = nextState;
				ClientHelloStateMachine self = this;
				Builder.AwaitUnsafeOnCompleted(ref pending, ref self);
				return true;
			}

			private void CompleteAwait()
			{
				System.Runtime.CompilerServices.TaskAwaiter pending = pendingAwaiter;
				pendingAwaiter = default(System.Runtime.CompilerServices.TaskAwaiter);
				State = -1;
				pending.GetResult();
			}

			private bool ReadHello()
			{
				Server.RaiseSslStatus("ClientHello (SSL2) message received");
				protocolVersion = Buffer.ReadInt16();
				// Versions numerically below 768 are refused before any pending state is created.
				if (protocolVersion < 768)
				{
					throw new CodecException(278, "SSL2 not supported");
				}
				// A fresh pending state replaces any earlier one. ServerVersion records the
				// offered version before SelectVersionAsync returns the one to use.
				Server.pendingState = Server.BuildPendingState();
				Server.pendingState.ServerVersion = protocolVersion;
				System.Runtime.CompilerServices.TaskAwaiter<short> pending = Server.SelectVersionAsync(protocolVersion).GetAwaiter();
				versionAwaiter = pending;
				if (!pending.IsCompleted)
				{
					State = 0;
					ClientHelloStateMachine self = this;
					Builder.AwaitUnsafeOnCompleted(ref pending, ref self);
					return true;
				}
				return AfterVersionSelected();
			}

			private bool AfterVersionSelected()
			{
				System.Runtime.CompilerServices.TaskAwaiter<short> pending = versionAwaiter;
				versionAwaiter = default(System.Runtime.CompilerServices.TaskAwaiter<short>);
				State = -1;
				clientVersion = pending.GetResult();
				protocolVersion = clientVersion;
				Server.pendingState.ProtocolVersion = protocolVersion;
				// The three length fields come before the data they describe. Each suite takes
				// three bytes and is read with ReadInt24, so a cipher length of 9 gives 3 suites;
				// any remainder of the division is not read as a suite.
				cipherCount = Buffer.ReadInt16() / 3;
				sessionIdLength = Buffer.ReadInt16();
				challengeLength = Buffer.ReadInt16();
				cipherSuites = new int[cipherCount];
				for (index = 0; index < cipherCount; index++)
				{
					cipherSuites[index] = Buffer.ReadInt24();
				}
				Server.RaiseSslStatus(TlsClientHandshake.FormatCipherSuites(cipherSuites));
				// Selection uses the certificate source, the host-name filter, the renegotiation
				// and client-certificate settings and the selected version. A null result means no
				// acceptable suite.
				selectedSuite = CipherSuite2.SelectSuite(cipherSuites, Server.certificateSource, null, Server.hostNameFilter, Server.isRenegotiating, Server.requireClientCert, false, protocolVersion);
				if (selectedSuite == null)
				{
					// Before failing, the machine awaits ReadPskBindersAsync(2, 40);
					// AfterCipherRejected then always throws.
					return AwaitTask(Server.ReadPskBindersAsync(2, 40), 1) || AfterCipherRejected();
				}
				return AcceptHello();
			}

			private bool AfterCipherRejected()
			{
				CompleteAwait();
				throw new CodecException(278, "Could not agree on a cipher suite");
			}

			private bool AcceptHello()
			{
				Server.RaiseSslStatus(TlsClientHandshake.FormatSelectedVersion(protocolVersion));
				Server.RaiseSslStatus(string.Concat("Selected Cipher Suite: ", selectedSuite?.ToString()));
				sessionId = Buffer.ReadBytes(sessionIdLength);
				sessionId = Server.GenerateRandomBytes();
				challenge = Buffer.ReadBytes(challengeLength);
				// Challenges are normalised to 32 bytes. A challenge of 16 to 31 bytes is
				// right-aligned in a zero-filled array, so 20 bytes are copied to offset 12. A
				// longer one keeps its last 32 bytes, and exactly 32 bytes are used as they are.
				if (challengeLength < 16)
				{
					throw new CodecException(278, "SSL2 ClientHello challenge too short");
				}
				if (challengeLength >= 16 && challengeLength < 32)
				{
					paddedChallenge = new byte[32];
					Array.Copy(challenge, 0, paddedChallenge, paddedChallenge.Length - challengeLength, challengeLength);
					challenge = paddedChallenge;
					paddedChallenge = null;
				}
				else if (challengeLength > 32)
				{
					trimmedChallenge = new byte[32];
					Array.Copy(challenge, challenge.Length - trimmedChallenge.Length, trimmedChallenge, 0, trimmedChallenge.Length);
					challenge = trimmedChallenge;
					trimmedChallenge = null;
				}
				Server.pendingState.ClientRandom = sessionId;
				Server.pendingState.SessionId = challenge;
				// Both directions get the selected suite and are reset with SelectCompression(0) before the hash
				// algorithm is updated, so the hash follows the new suite.
				Server.pendingState.ClientKeyState.WrapSuite(selectedSuite);
				Server.pendingState.ServerKeyState.WrapSuite(selectedSuite);
				Server.pendingState.ClientKeyState.SelectCompression(0);
				Server.pendingState.ServerKeyState.SelectCompression(0);
				Server.pendingState.UpdateHashAlgorithm();
				// On the pre-TLS 1.3 path, null sends the full server flight rather than resuming
				// a cached session.
				return AwaitTask(Server.SendCertificateAsync(null), 2) || AfterFlightSent();
			}

			private bool AfterFlightSent()
			{
				CompleteAwait();
				return false;
			}
		}
	}
}
