/*
 * Runs the setup of one storage handler for a CloudStorageClient as a hand-written async state
 * machine. The handler is chosen once from the owner's ServiceProvider value. MoveNext passes
 * phase numbers 0 to 3 to RunStep, which dispatches on the stored Index to one per-handler method.
 * Phases 0 to 2 each return a TaskAwaiter, which MoveNext awaits, suspending through Builder
 * whenever it is not yet complete; phase 3 runs synchronously and ends the run. Each per-handler
 * method creates its handler and adapter on first use, awaits TransferAsync, copies the owner's
 * SSL, certificate and credential values into the handler, awaits ResumeTransferAsync and
 * SetLocalFileAsync in a handler-specific order, and finally applies the start offset and blocking
 * timeout. The owner's handler fields and CertificateStore are shared state that these methods
 * write.
 */
using System;
using System.Runtime.CompilerServices;

namespace CloudStorage2
{
	internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents
	{
		private sealed partial class BuildStateMachine : IAsyncStateMachine
		{
			/// <summary>
			/// Starts a new run or resumes at the saved phase, then loops. An incomplete awaiter
			/// suspends the machine and returns; a completed one is drained and the next phase is
			/// started. For example, if every awaiter is already complete, one call runs phases 0,
			/// 1, 2 and 3 and finishes. If phase 1's awaiter is pending, the call returns with
			/// State 1, and the next MoveNext calls GetResult for phase 1 and continues with phase
			/// 2.
			/// </summary>
			void IAsyncStateMachine.MoveNext()
			{
				// A negative State starts a new run. A value of 0 or more is the phase whose
				// awaiter was pending when the machine suspended.
				int state = State;
				try
				{
					int phase;
					TaskAwaiter awaiter;
					if (state >= 0)
					{
						// On resume, the saved phase is the one whose awaiter has just completed,
						// so the loop calls GetResult on it before advancing.
						phase = state;
						awaiter = Awaiter;
						// Clearing the field releases the finished awaiter, and State -1 marks the
						// machine as running again until it either suspends or finishes.
						Awaiter = default(TaskAwaiter);
						State = -1;
					}
					else
					{
						// The provider is read once and kept in Index, so every phase of this run
						// dispatches to the same handler method, even if the owner's
						// ServiceProvider changes while the machine is suspended.
						Index = Owner.ServiceProvider;
						phase = 0;
						// An unsupported provider throws inside the try block, so the caller sees
						// the failure through Builder.SetException rather than as an exception out
						// of MoveNext.
						awaiter = RunStep(phase);
					}
					while (true)
					{
						// The phase and awaiter are saved before suspending, so the resumed call
						// can retrieve this phase's result and go on from the right step.
						if (!awaiter.IsCompleted)
						{
							State = phase;
							Awaiter = awaiter;
							BuildStateMachine machine = this;
							// Builder arranges for MoveNext to run again when the awaited task
							// completes. Returning here leaves State holding the pending phase.
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
							return;
						}
						// GetResult rethrows any exception from the awaited task, which ends the
						// run through the catch block with no later phase executed.
						awaiter.GetResult();
						phase++;
						// Only the awaiters from phases 0, 1 and 2 are awaited. Phase 3 runs only
						// for its synchronous settings, and its default TaskAwaiter is discarded;
						// calling IsCompleted on a default awaiter would fail because it has no
						// task.
						if (phase == 3)
						{
							RunStep(phase);
							break;
						}
						awaiter = RunStep(phase);
					}
				}
				catch (Exception ex)
				{
					// State -2 marks the machine as finished. The exception, including a
					// CodecException from RunStep, is stored on the task that the builder exposes.
					State = -2;
					Builder.SetException(ex);
					return;
				}
				// The run reaches here only after phase 3 has run, so every awaited step has
				// completed without error.
				State = -2;
				Builder.SetResult();
			}

			/// <summary>
			/// Maps the stored Index to the handler method for that provider and passes the phase
			/// through unchanged. Index 5, and any value outside 0 to 14, throws CodecException
			/// 601, which MoveNext turns into a faulted task.
			/// </summary>
			private TaskAwaiter RunStep(int phase)
			{
				switch (Index)
				{
					case 0:
						return RunSettingsStep(phase);
					case 1:
						return RunDownloadStep(phase);
					case 2:
						return RunDeleteStep(phase);
					case 3:
						return RunRenameStep(phase);
					case 4:
						return RunAppendStep(phase);
					case 6:
						return RunRetrieveStep(phase);
					case 7:
						return RunProviderTrashStep(phase);
					case 8:
						return RunRecursiveListStep(phase);
					case 9:
						return RunAllowEventStep(phase);
					case 10:
						return RunMkdirStep(phase);
					case 11:
						return RunListStep(phase);
					case 12:
						return RunUploadStep(phase);
					case 13:
						return RunProviderKindStep(phase);
					case 14:
						return RunProviderStatusStep(phase);
					default:
						throw new CodecException(601, "The specified ServiceProvider is not supported.");
				}
			}

			/// <summary>
			/// Serves as the template the other handler methods vary. Phase 0 ensures the handler
			/// exists and awaits TransferAsync. Phase 1 copies the owner's settings and awaits one
			/// call, phase 2 awaits the other, and any later phase applies final values
			/// synchronously.
			/// </summary>
			private TaskAwaiter RunSettingsStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// The handler is built only when the field is null. Later runs reuse it
						// and reapply the settings in phases 1 to 3.
						if (owner.SettingsHandler == null)
						{
							PartSinkAdapter adapter = new PartSinkAdapter(owner);
							// The adapter is constructed with the owner, and the handler is
							// constructed with that adapter, so the adapter can be given the
							// handler through SetSource only after the handler exists.
							owner.SettingsHandler = new PartTransferHandler(adapter, owner.Scheduler);
							adapter.SetSource(owner.SettingsHandler);
						}
						// Phase 0 awaits TransferAsync on the handler before any setting is copied
						// into it.
						return owner.TransferAsync(owner.SettingsHandler).GetAwaiter();
					case 1:
						// Certificate and SSL-mode settings are applied before GetCertificateOverride() is read, so
						// CertificateStore reflects this connection's settings.
						owner.SettingsHandler.SetProxy(owner.SslSettings);
						owner.SettingsHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.SettingsHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.SettingsHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.SettingsHandler.GetCertificateOverride();
						// For this handler, the option user name goes through SetPostData and the
						// option extra values through SetSecretKeySetting; other handlers use
						// different option getters.
						owner.SettingsHandler.SetPostData(owner.Options.GetUserName());
						owner.SettingsHandler.SetSecretKeySetting(owner.Options.GetExtraValues());
						owner.SettingsHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.SettingsHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.SettingsHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.SettingsHandler).SetEncryptionKey(owner.Banner.AsString());
						// This handler takes the owner's IsSecureMode flag before the awaited
						// call. The delete, rename and append handlers set it only in the final
						// phase.
						owner.SettingsHandler.SetOverwrite(owner.IsSecureMode);
						// For this handler, ResumeTransferAsync is awaited in phase 1 and
						// SetLocalFileAsync in phase 2. Some other handlers use the reverse order.
						return owner.ResumeTransferAsync(owner.SettingsHandler).GetAwaiter();
					case 2:
						return owner.SettingsHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						// The final phase runs synchronously after all three awaits. The default
						// TaskAwaiter it returns is never awaited by MoveNext.
						owner.SettingsHandler.SetStartByte(owner.TransferOffset);
						// The timeout comes from the owner's explicit ITimeoutSettings
						// implementation, which is why the owner is cast to the interface.
						owner.SettingsHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Same pattern, but the option values go through SetAccessKey and SetAccount rather than SetPostData and
			/// op.
			/// </summary>
			private TaskAwaiter RunRetrieveStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use like the settings handler, but the adapter is given
						// the handler through SetBlobOptions rather than SetSource.
						if (owner.RetrieveHandler == null)
						{
							BlobEventRelay adapter = new BlobEventRelay(owner);
							owner.RetrieveHandler = new RemoteStorageClient(adapter, owner.Scheduler);
							adapter.SetBlobOptions(owner.RetrieveHandler);
						}
						return owner.TransferAsync(owner.RetrieveHandler).GetAwaiter();
					case 1:
						owner.RetrieveHandler.SetProxy(owner.SslSettings);
						owner.RetrieveHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.RetrieveHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.RetrieveHandler.UseSslProvider(owner.SslMode);
						// CertificateStore is overwritten with this handler's override, so it
						// reflects whichever handler the current run configured.
						owner.CertificateStore = owner.RetrieveHandler.GetCertificateOverride();
						owner.RetrieveHandler.SetAccessKey(owner.Options.GetUserName());
						((BlobClient)owner.RetrieveHandler).SetAccount(owner.Options.GetPassword());
						owner.RetrieveHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						owner.RetrieveHandler.PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.RetrieveHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.RetrieveHandler).SetEncryptionKey(owner.Banner.AsString());
						owner.RetrieveHandler.SetOverwrite(owner.IsSecureMode);
						// As with the settings handler, the resume is awaited in phase 1 and
						// SetLocalFileAsync in phase 2.
						return owner.ResumeTransferAsync(owner.RetrieveHandler).GetAwaiter();
					case 2:
						return owner.RetrieveHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						// This handler also receives an empty string through SetPrefix before the offset
						// is applied.
						owner.RetrieveHandler.SetPrefix("");
						// The start offset is applied only after both awaited calls have
						// completed.
						owner.RetrieveHandler.SetStartByte(owner.TransferOffset);
						owner.RetrieveHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Same pattern.
			/// </summary>
			private TaskAwaiter RunListStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use; the adapter is given the handler through
						// SetShareOptions.
						if (owner.ListHandler == null)
						{
							ShareEventRelay adapter = new ShareEventRelay(owner);
							owner.ListHandler = new FileStorageClient(adapter, owner.Scheduler);
							adapter.SetShareOptions(owner.ListHandler);
						}
						return owner.TransferAsync(owner.ListHandler).GetAwaiter();
					case 1:
						owner.ListHandler.SetProxy(owner.SslSettings);
						owner.ListHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.ListHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.ListHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.ListHandler.GetCertificateOverride();
						((FileClientBase)owner.ListHandler).GetAsync(owner.Options.GetUserName());
						// Together with the GetAsync call above, which receives the option user
						// name, this passes the option password through UseAccessKey. The result
						// is a third way of mapping the option pair.
						owner.ListHandler.UseAccessKey(owner.Options.GetPassword());
						((TransferEngine)owner.ListHandler).SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.ListHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.ListHandler).PatchAsync(owner.Password.AsString());
						owner.ListHandler.SetEncryptionKey(owner.Banner.AsString());
						owner.ListHandler.SetOverwrite(owner.IsSecureMode);
						// Same await order as the settings handler: resume first, then
						// SetLocalFileAsync in phase 2.
						return owner.ResumeTransferAsync(owner.ListHandler).GetAwaiter();
					case 2:
						return owner.ListHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						((TransferEngine)owner.ListHandler).SetStartByte(owner.TransferOffset);
						// Set only once both awaited calls have finished without error.
						owner.ListHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Here SetLocalFileAsync is awaited at the end of phase 1 and ResumeTransferAsync in phase
			/// 2, which is the reverse of the settings handler. Reordering them changes which call
			/// runs first on the connection.
			/// </summary>
			private TaskAwaiter RunUploadStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use; the adapter is given the handler through
						// SetFileOptions.
						if (owner.UploadHandler == null)
						{
							FileEventRelay adapter = new FileEventRelay(owner);
							owner.UploadHandler = new ObjectStore(adapter, owner.Scheduler);
							adapter.SetFileOptions(owner.UploadHandler);
						}
						return owner.TransferAsync(owner.UploadHandler).GetAwaiter();
					case 1:
						owner.UploadHandler.SetProxy(owner.SslSettings);
						owner.UploadHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.UploadHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.UploadHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.UploadHandler.GetCertificateOverride();
						// Options are read through GetServiceName and GetSource rather than the pairs used
						// elsewhere.
						owner.UploadHandler.SetApplicationKeyId(owner.Options.GetServiceName());
						// The service name and source from Options become the application key id
						// and key.
						owner.UploadHandler.SetApplicationKey(owner.Options.GetSource());
						owner.UploadHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						owner.UploadHandler.PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.UploadHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.UploadHandler).SetEncryptionKey(owner.Banner.AsString());
						owner.UploadHandler.SetOverwrite(owner.IsSecureMode);
						// If SetLocalFileAsync faults, ResumeTransferAsync is never called in this
						// run, because GetResult throws before phase 2 starts.
						return owner.UploadHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					case 2:
						return owner.ResumeTransferAsync(owner.UploadHandler).GetAwaiter();
					default:
						// Offset and timeout are applied after the resume in phase 2 has
						// completed.
						owner.UploadHandler.SetStartByte(owner.TransferOffset);
						owner.UploadHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// This handler takes Host through SetAuthorizationHeader in place of the option pair.
			/// SetLocalFileAsync comes before ResumeTransferAsync.
			/// </summary>
			private TaskAwaiter RunDownloadStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use; the adapter is given the handler through
						// SetMetadataOptions.
						if (owner.DownloadHandler == null)
						{
							MetadataEventRelay adapter = new MetadataEventRelay(owner);
							owner.DownloadHandler = new FileSyncClient(adapter, owner.Scheduler);
							adapter.SetMetadataOptions(owner.DownloadHandler);
						}
						return owner.TransferAsync(owner.DownloadHandler).GetAwaiter();
					case 1:
						owner.DownloadHandler.SetProxy(owner.SslSettings);
						owner.DownloadHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.DownloadHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.DownloadHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.DownloadHandler.GetCertificateOverride();
						owner.DownloadHandler.SetAuthorizationHeader(owner.Host.AsString());
						owner.DownloadHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.DownloadHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.DownloadHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.DownloadHandler).SetEncryptionKey(owner.Banner.AsString());
						// IsSecureMode is still applied in phase 1 here, unlike the delete, rename
						// and append handlers, which share this await order but defer it.
						owner.DownloadHandler.SetOverwrite(owner.IsSecureMode);
						return owner.DownloadHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					case 2:
						// Resume runs only after SetLocalFileAsync has completed without error.
						return owner.ResumeTransferAsync(owner.DownloadHandler).GetAwaiter();
					default:
						owner.DownloadHandler.SetStartByte(owner.TransferOffset);
						owner.DownloadHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Same settings and order as the settings handler: resume in phase 1, SetLocalFileAsync in
			/// phase 2.
			/// </summary>
			private TaskAwaiter RunRecursiveListStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use; the adapter is given the handler through
						// SetSource, as with the settings handler.
						if (owner.RecursiveListHandler == null)
						{
							FileSinkAdapter adapter = new FileSinkAdapter(owner);
							owner.RecursiveListHandler = new S3Storage(adapter, owner.Scheduler);
							adapter.SetSource(owner.RecursiveListHandler);
						}
						return owner.TransferAsync(owner.RecursiveListHandler).GetAwaiter();
					case 1:
						owner.RecursiveListHandler.SetProxy(owner.SslSettings);
						owner.RecursiveListHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.RecursiveListHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.RecursiveListHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.RecursiveListHandler.GetCertificateOverride();
						// Option user name and extra values map to SetPostData and
						// SetSecretKeySetting, the same as the settings handler.
						owner.RecursiveListHandler.SetPostData(owner.Options.GetUserName());
						owner.RecursiveListHandler.SetSecretKeySetting(owner.Options.GetExtraValues());
						owner.RecursiveListHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.RecursiveListHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.RecursiveListHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.RecursiveListHandler).SetEncryptionKey(owner.Banner.AsString());
						owner.RecursiveListHandler.SetOverwrite(owner.IsSecureMode);
						return owner.ResumeTransferAsync(owner.RecursiveListHandler).GetAwaiter();
					case 2:
						return owner.RecursiveListHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						// Applied after SetLocalFileAsync in phase 2, which is the last awaited
						// call for this handler.
						owner.RecursiveListHandler.SetStartByte(owner.TransferOffset);
						owner.RecursiveListHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Awaits SetLocalFileAsync in phase 1 and resume in phase 2, like the upload and
			/// download handlers. The handler is constructed with the owner as a third argument,
			/// besides the adapter and scheduler.
			/// </summary>
			private TaskAwaiter RunDeleteStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						if (owner.DeleteHandler == null)
						{
							SharedLinkEventRelay adapter = new SharedLinkEventRelay(owner);
							owner.DeleteHandler = new CacheClient(adapter, owner.Scheduler, owner);
							// The adapter is given the handler through SetSharedLinkOptions.
							adapter.SetSharedLinkOptions(owner.DeleteHandler);
						}
						return owner.TransferAsync(owner.DeleteHandler).GetAwaiter();
					case 1:
						owner.DeleteHandler.SetProxy(owner.SslSettings);
						owner.DeleteHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.DeleteHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.DeleteHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.DeleteHandler.GetCertificateOverride();
						// The owner's Host is passed as the authorization header in place of any
						// option values.
						owner.DeleteHandler.SetAuthorizationHeader(owner.Host.AsString());
						owner.DeleteHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						owner.DeleteHandler.PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.DeleteHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.DeleteHandler).SetEncryptionKey(owner.Banner.AsString());
						// Phase 1 ends with SetLocalFileAsync, so any failure there stops the run
						// before the resume.
						return owner.DeleteHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					case 2:
						return owner.ResumeTransferAsync(owner.DeleteHandler).GetAwaiter();
					default:
						// Applied only after SetLocalFileAsync and ResumeTransferAsync have both
						// completed.
						owner.DeleteHandler.SetOverwrite(owner.IsSecureMode);
						// Offset and timeout follow SetOverwrite, all three applied synchronously.
						owner.DeleteHandler.SetStartByte(owner.TransferOffset);
						owner.DeleteHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// The phase layout matches the delete handler. SetLocalFileAsync is awaited before resume,
			/// and SetOverwrite is deferred to the final phase.
			/// </summary>
			private TaskAwaiter RunRenameStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use with the owner as a third constructor argument; the
						// adapter is given the handler through SetChangeOptions.
						if (owner.RenameHandler == null)
						{
							ChangeEventRelay adapter = new ChangeEventRelay(owner);
							owner.RenameHandler = new CloudFileSystem(adapter, owner.Scheduler, owner);
							adapter.SetChangeOptions(owner.RenameHandler);
						}
						return owner.TransferAsync(owner.RenameHandler).GetAwaiter();
					case 1:
						owner.RenameHandler.SetProxy(owner.SslSettings);
						owner.RenameHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.RenameHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.RenameHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.RenameHandler.GetCertificateOverride();
						// Host is used as the authorization header, as in the delete and append
						// handlers.
						owner.RenameHandler.SetAuthorizationHeader(owner.Host.AsString());
						owner.RenameHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						owner.RenameHandler.PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.RenameHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.RenameHandler).SetEncryptionKey(owner.Banner.AsString());
						return owner.RenameHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					case 2:
						// Phase 2 runs only after SetLocalFileAsync has completed in phase 1.
						return owner.ResumeTransferAsync(owner.RenameHandler).GetAwaiter();
					default:
						owner.RenameHandler.SetOverwrite(owner.IsSecureMode);
						owner.RenameHandler.SetStartByte(owner.TransferOffset);
						owner.RenameHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Combines both credential styles. The option user name goes through SetPostData via
			/// the ListingState cast, the owner's Host through SetAuthorizationHeader, and the
			/// option extra values through SetSecretKeySetting. The await order matches the
			/// settings handler. The final phase also sets a project id from the option auth
			/// properties.
			/// </summary>
			private TaskAwaiter RunAllowEventStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						if (owner.AllowEventHandler == null)
						{
							StreamSinkAdapter adapter = new StreamSinkAdapter(owner);
							// Created on first use with the owner as a third constructor argument;
							// the adapter is given the handler through SetSource.
							owner.AllowEventHandler = new GoogleStorageFileSystem(adapter, owner.Scheduler, owner);
							adapter.SetSource(owner.AllowEventHandler);
						}
						return owner.TransferAsync(owner.AllowEventHandler).GetAwaiter();
					case 1:
						owner.AllowEventHandler.SetProxy(owner.SslSettings);
						owner.AllowEventHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.AllowEventHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.AllowEventHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.AllowEventHandler.GetCertificateOverride();
						((ListingState<TextRecord2, StorageObject, BlockEntry>)owner.AllowEventHandler).SetPostData(owner.Options.GetUserName());
						owner.AllowEventHandler.SetAuthorizationHeader(owner.Host.AsString());
						owner.AllowEventHandler.SetSecretKeySetting(owner.Options.GetExtraValues());
						owner.AllowEventHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.AllowEventHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.AllowEventHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.AllowEventHandler).SetEncryptionKey(owner.Banner.AsString());
						owner.AllowEventHandler.SetOverwrite(owner.IsSecureMode);
						// Resume is awaited in phase 1, before SetLocalFileAsync in phase 2.
						return owner.ResumeTransferAsync(owner.AllowEventHandler).GetAwaiter();
					case 2:
						return owner.AllowEventHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						// The auth properties are applied only after both awaits, so they reach
						// the handler after SetLocalFileAsync has completed.
						owner.AllowEventHandler.SetProjectIdSetting(owner.Options.GetAuthProperties());
						owner.AllowEventHandler.SetStartByte(owner.TransferOffset);
						owner.AllowEventHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Takes the owner's auth mechanism, and Host as a delegation token, instead of the
			/// user name and password options. It awaits resume before SetLocalFileAsync. Most
			/// values are deferred to the final phase: the option properties, start offset, auth
			/// source and an options-derived user name are applied there, after both awaits.
			/// </summary>
			private TaskAwaiter RunMkdirStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use with the owner as a third constructor argument; the
						// adapter is given the handler through SetResourceOptions.
						if (owner.MkdirHandler == null)
						{
							ResourceEventRelay adapter = new ResourceEventRelay(owner);
							owner.MkdirHandler = new HadoopDfsFileSystem(adapter, owner.Scheduler, owner);
							adapter.SetResourceOptions(owner.MkdirHandler);
						}
						return owner.TransferAsync(owner.MkdirHandler).GetAwaiter();
					case 1:
						owner.MkdirHandler.SetProxy(owner.SslSettings);
						owner.MkdirHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.MkdirHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.MkdirHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.MkdirHandler.GetCertificateOverride();
						// The auth mechanism comes from Options, while the delegation token on the
						// next line comes from the owner's Host.
						owner.MkdirHandler.SetAuthMechanism(owner.Options.GetAuthMechanism());
						((AsyncWebHdfsClient)owner.MkdirHandler).SetDelegationToken(owner.Host.AsString());
						owner.MkdirHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.MkdirHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.MkdirHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.MkdirHandler).SetEncryptionKey(owner.Banner.AsString());
						owner.MkdirHandler.SetOverwrite(owner.IsSecureMode);
						return owner.ResumeTransferAsync(owner.MkdirHandler).GetAwaiter();
					case 2:
						return owner.MkdirHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						((AsyncWebHdfsClient)owner.MkdirHandler).PostAsync(owner.Options.GetProperties());
						// SetStartByte runs between the PostAsync and PatchAsync calls, which
						// receive the option properties and auth source.
						owner.MkdirHandler.SetStartByte(owner.TransferOffset);
						((AsyncWebHdfsClient)owner.MkdirHandler).PatchAsync(owner.Options.GetAuthSource());
						// This user name is taken from Options.GetOptions(), not from the owner's
						// UserName passed to PutAsync in phase 1.
						owner.MkdirHandler.SetUserName(owner.Options.GetOptions());
						owner.MkdirHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Same settings as the settings handler.
			/// </summary>
			private TaskAwaiter RunProviderKindStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use with the owner as a third constructor argument; the
						// adapter is given the handler through SetSource.
						if (owner.ProviderKindHandler == null)
						{
							BlockSinkAdapter adapter = new BlockSinkAdapter(owner);
							owner.ProviderKindHandler = new IbmStorageFileSystem(adapter, owner.Scheduler, owner);
							adapter.SetSource(owner.ProviderKindHandler);
						}
						return owner.TransferAsync(owner.ProviderKindHandler).GetAwaiter();
					case 1:
						owner.ProviderKindHandler.SetProxy(owner.SslSettings);
						owner.ProviderKindHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.ProviderKindHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.ProviderKindHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.ProviderKindHandler.GetCertificateOverride();
						owner.ProviderKindHandler.SetPostData(owner.Options.GetUserName());
						owner.ProviderKindHandler.SetSecretKeySetting(owner.Options.GetExtraValues());
						owner.ProviderKindHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.ProviderKindHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.ProviderKindHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.ProviderKindHandler).SetEncryptionKey(owner.Banner.AsString());
						owner.ProviderKindHandler.SetOverwrite(owner.IsSecureMode);
						// Resume first, then SetLocalFileAsync in phase 2, as for the settings
						// handler.
						return owner.ResumeTransferAsync(owner.ProviderKindHandler).GetAwaiter();
					case 2:
						return owner.ProviderKindHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						owner.ProviderKindHandler.SetStartByte(owner.TransferOffset);
						owner.ProviderKindHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Same settings, await order and final phase as the settings handler. The handler is
			/// constructed with the owner as a third argument.
			/// </summary>
			private TaskAwaiter RunProviderStatusStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						if (owner.ProviderStatusHandler == null)
						{
							ChunkSinkAdapter adapter = new ChunkSinkAdapter(owner);
							// Built only when the field is null, then linked back to the adapter
							// through SetSource.
							owner.ProviderStatusHandler = new LinodeStorage(adapter, owner.Scheduler, owner);
							adapter.SetSource(owner.ProviderStatusHandler);
						}
						return owner.TransferAsync(owner.ProviderStatusHandler).GetAwaiter();
					case 1:
						owner.ProviderStatusHandler.SetProxy(owner.SslSettings);
						owner.ProviderStatusHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.ProviderStatusHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.ProviderStatusHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.ProviderStatusHandler.GetCertificateOverride();
						owner.ProviderStatusHandler.SetPostData(owner.Options.GetUserName());
						owner.ProviderStatusHandler.SetSecretKeySetting(owner.Options.GetExtraValues());
						owner.ProviderStatusHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.ProviderStatusHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.ProviderStatusHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.ProviderStatusHandler).SetEncryptionKey(owner.Banner.AsString());
						owner.ProviderStatusHandler.SetOverwrite(owner.IsSecureMode);
						// Phase 1 ends by awaiting the resume; SetLocalFileAsync follows in phase
						// 2.
						return owner.ResumeTransferAsync(owner.ProviderStatusHandler).GetAwaiter();
					case 2:
						return owner.ProviderStatusHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						// Applied only after SetLocalFileAsync has completed.
						owner.ProviderStatusHandler.SetStartByte(owner.TransferOffset);
						owner.ProviderStatusHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Same layout as the delete and rename handlers. SetLocalFileAsync runs before resume, and
			/// SetOverwrite waits for the final phase.
			/// </summary>
			private TaskAwaiter RunAppendStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						// Created on first use with the owner as a third constructor argument; the
						// adapter is given the handler through SetDriveOptions.
						if (owner.AppendHandler == null)
						{
							DriveEventRelay adapter = new DriveEventRelay(owner);
							owner.AppendHandler = new StorageClient(adapter, owner.Scheduler, owner);
							adapter.SetDriveOptions(owner.AppendHandler);
						}
						return owner.TransferAsync(owner.AppendHandler).GetAwaiter();
					case 1:
						owner.AppendHandler.SetProxy(owner.SslSettings);
						owner.AppendHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.AppendHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.AppendHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.AppendHandler.GetCertificateOverride();
						// Host again stands in for the option values as the authorization header.
						owner.AppendHandler.SetAuthorizationHeader(owner.Host.AsString());
						owner.AppendHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.AppendHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.AppendHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.AppendHandler).SetEncryptionKey(owner.Banner.AsString());
						return owner.AppendHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					case 2:
						// Resume runs in phase 2, only once SetLocalFileAsync has succeeded.
						return owner.ResumeTransferAsync(owner.AppendHandler).GetAwaiter();
					default:
						// IsSecureMode reaches this handler only after both awaited calls, just
						// before the offset and timeout.
						owner.AppendHandler.SetOverwrite(owner.IsSecureMode);
						owner.AppendHandler.SetStartByte(owner.TransferOffset);
						owner.AppendHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						return default(TaskAwaiter);
				}
			}

			/// <summary>
			/// Follows the settings handler's pattern and await order. The handler is constructed
			/// from the adapter and scheduler only, without the owner.
			/// </summary>
			private TaskAwaiter RunProviderTrashStep(int phase)
			{
				CloudStorageClient owner = Owner;
				switch (phase)
				{
					case 0:
						if (owner.ProviderTrashHandler == null)
						{
							SegmentSinkAdapter adapter = new SegmentSinkAdapter(owner);
							owner.ProviderTrashHandler = new RetentionClient(adapter, owner.Scheduler);
							// The adapter receives the handler only after the handler exists.
							adapter.SetSource(owner.ProviderTrashHandler);
						}
						return owner.TransferAsync(owner.ProviderTrashHandler).GetAwaiter();
					case 1:
						owner.ProviderTrashHandler.SetProxy(owner.SslSettings);
						owner.ProviderTrashHandler.SetSigningCertificate(owner.RemoteCertificate);
						owner.ProviderTrashHandler.SetLocalCertificate(owner.LocalCertificate);
						owner.ProviderTrashHandler.UseSslProvider(owner.SslMode);
						owner.CertificateStore = owner.ProviderTrashHandler.GetCertificateOverride();
						owner.ProviderTrashHandler.SetPostData(owner.Options.GetUserName());
						owner.ProviderTrashHandler.SetSecretKeySetting(owner.Options.GetExtraValues());
						owner.ProviderTrashHandler.SetEncryptionAlgorithm(owner.ResponseCode);
						((TransferEngine)owner.ProviderTrashHandler).PutAsync(owner.UserName.AsString());
						((TransferEngine)owner.ProviderTrashHandler).PatchAsync(owner.Password.AsString());
						((TransferEngine)owner.ProviderTrashHandler).SetEncryptionKey(owner.Banner.AsString());
						owner.ProviderTrashHandler.SetOverwrite(owner.IsSecureMode);
						// Resume is awaited in phase 1, before SetLocalFileAsync in phase 2.
						return owner.ResumeTransferAsync(owner.ProviderTrashHandler).GetAwaiter();
					case 2:
						return owner.ProviderTrashHandler.SetLocalFileAsync(owner.Description).GetAwaiter();
					default:
						owner.ProviderTrashHandler.SetStartByte(owner.TransferOffset);
						owner.ProviderTrashHandler.SetBlockingTimeout(((ITimeoutSettings)owner).M());
						// MoveNext leaves its loop after phase 3 without inspecting this default
						// awaiter.
						return default(TaskAwaiter);
				}
			}
		}
	}
}
