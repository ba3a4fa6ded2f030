using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents
	{
		/// <summary>
		/// Readies the handler of the selected provider before each operation: creates it on first
		/// use and hands it every current setting, so settings changed between operations take
		/// effect on the next one. ServiceProvider is read once, so every step goes to the same
		/// handler. Provider 5 and any value outside 0 to 14 throw error 601.
		/// </summary>
		private async Task BuildAsync()
		{
			switch (ServiceProvider)
			{
				case 0: await BuildSettingsAsync(); break;
				case 1: await BuildDownloadAsync(); break;
				case 2: await BuildDeleteAsync(); break;
				case 3: await BuildRenameAsync(); break;
				case 4: await BuildAppendAsync(); break;
				case 6: await BuildRetrieveAsync(); break;
				case 7: await BuildProviderTrashAsync(); break;
				case 8: await BuildRecursiveListAsync(); break;
				case 9: await BuildAllowEventAsync(); break;
				case 10: await BuildMkdirAsync(); break;
				case 11: await BuildListAsync(); break;
				case 12: await BuildUploadAsync(); break;
				case 13: await BuildProviderKindAsync(); break;
				case 14: await BuildProviderStatusAsync(); break;
				default:
					throw new CodecException(601, "The specified ServiceProvider is not supported.");
			}
		}

		/// <summary>
		/// Hands the firewall settings to the handler only when they differ. The status text is
		/// copied first, so a difference in it alone never counts as a change. Error 211 means the
		/// settings cannot change while connected: the handler is then disconnected and the
		/// settings applied again. Other codes are caught and not rethrown.
		/// </summary>
		private async Task ApplyFirewallAsync(TransferEngine handler)
		{
			handler.GetFirewall().SetStatusText(Firewall.GetStatusText());
			if (handler.GetFirewall().Equals(Firewall)) return;
			bool reconnect = false;
			try
			{
				handler.SetFirewall(Firewall);
			}
			catch (CodecException ex)
			{
				reconnect = ex.GetCode() == 211;
			}
			if (reconnect)
			{
				FireLog(1, "Firewall changed, disconnect the current connection", "Info");
				await handler.CloseAsync2();
				handler.SetFirewall(Firewall);
			}
		}

		/// <summary>
		/// Same rule as ApplyFirewallAsync for the local host: an unchanged value is
		/// skipped, and on error 211 the handler disconnects and the value is set again.
		/// </summary>
		private async Task ApplyLocalHostAsync(TransferEngine handler)
		{
			if (handler.GetLocalHost().Equals(LocalHost.t())) return;
			bool reconnect = false;
			try
			{
				handler.SetLocalHost(LocalHost.t());
			}
			catch (CodecException ex)
			{
				reconnect = ex.GetCode() == 211;
			}
			if (reconnect)
			{
				FireLog(1, "LocalHost changed, disconnect the current connection", "Info");
				await handler.CloseAsync2();
				handler.SetLocalHost(LocalHost.t());
			}
		}

		/// <summary>
		/// Each BuildXxxAsync follows the same pattern. The handler is created on first use and
		/// gets the firewall, then the security, credential and option settings, then the local
		/// host and the local file (in an order that differs per handler), and last the start
		/// offset and the timeout.
		/// </summary>
		private async Task BuildSettingsAsync()
		{
			// The handler is created only once and kept on the owner, so later
			// connections reuse it with its existing event adapter.
			if (SettingsHandler == null)
			{
				// The adapter is built before the handler and linked to it afterwards,
				// because each needs a reference to the other.
				PartSinkAdapter adapter = new PartSinkAdapter(this);
				SettingsHandler = new PartTransferHandler(adapter, Scheduler);
				adapter.M(SettingsHandler);
			}
			await ApplyFirewallAsync(SettingsHandler);
			// Proxy, certificate and SSL-provider settings are applied before
			// GetCertificateOverride() is read, so ServerCertificate reflects this
			// connection's settings. The accessors are the ones the public components
			// use: SSLCert (ClientCertificate) goes to SetSigningCertificate,
			// SSLAcceptServerCert (LocalCertificate) to SetLocalCertificate, SSLServerCert
			// (ServerCertificate) comes from GetCertificateOverride.
			SettingsHandler.SetProxy(Proxy);
			SettingsHandler.SetSigningCertificate(ClientCertificate);
			SettingsHandler.SetLocalCertificate(LocalCertificate);
			SettingsHandler.SetSslProvider(SslProvider);
			ServerCertificate = SettingsHandler.GetCertificateOverride();
			SettingsHandler.SetPostData(Options.GetUserName());
			SettingsHandler.op(Options.GetExtraValues());
			SettingsHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)SettingsHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)SettingsHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)SettingsHandler).SetEncryptionKey(EncryptionKey.t());
			SettingsHandler.SetOverwrite(Overwrite);
			// For this handler, ApplyLocalHostAsync is awaited before
			// SetLocalFileAsync. Some other handlers use the reverse order.
			await ApplyLocalHostAsync(SettingsHandler);
			await SettingsHandler.SetLocalFileAsync(Description);
			// The start offset and the timeout from ITimeoutSettings are applied last,
			// after every awaited step has succeeded.
			SettingsHandler.SetStartByte(StartByte);
			SettingsHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Same pattern, but the option values go to the access key and account rather than SetPostData and
		/// op.
		/// </summary>
		private async Task BuildRetrieveAsync()
		{
			if (RetrieveHandler == null)
			{
				BlobEventRelay adapter = new BlobEventRelay(this);
				RetrieveHandler = new RemoteStorageClient(adapter, Scheduler);
				adapter.SetBlobOptions(RetrieveHandler);
			}
			await ApplyFirewallAsync(RetrieveHandler);
			RetrieveHandler.SetProxy(Proxy);
			RetrieveHandler.SetSigningCertificate(ClientCertificate);
			RetrieveHandler.SetLocalCertificate(LocalCertificate);
			RetrieveHandler.SetSslProvider(SslProvider);
			ServerCertificate = RetrieveHandler.GetCertificateOverride();
			// As in CloudTransferClient's AzureBlob provider, the user-name value is the
			// access key and the password value is the account name.
			RetrieveHandler.SetAccessKey(Options.GetUserName());
			RetrieveHandler.SetAccount(Options.GetPassword());
			RetrieveHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			RetrieveHandler.PutAsync(EncryptionPassword.t());
			((TransferEngine)RetrieveHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)RetrieveHandler).SetEncryptionKey(EncryptionKey.t());
			RetrieveHandler.SetOverwrite(Overwrite);
			await ApplyLocalHostAsync(RetrieveHandler);
			await RetrieveHandler.SetLocalFileAsync(Description);
			// This handler also has its listing prefix cleared before the offset is
			// applied (CloudTransferClient's AzureBlob provider does the same).
			RetrieveHandler.SetPrefix("");
			RetrieveHandler.SetStartByte(StartByte);
			RetrieveHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Same pattern as the settings handler.
		/// </summary>
		private async Task BuildListAsync()
		{
			if (ListHandler == null)
			{
				ShareEventRelay adapter = new ShareEventRelay(this);
				ListHandler = new FileStorageClient(adapter, Scheduler);
				adapter.SetShareOptions(ListHandler);
			}
			await ApplyFirewallAsync(ListHandler);
			ListHandler.SetProxy(Proxy);
			ListHandler.SetSigningCertificate(ClientCertificate);
			ListHandler.SetLocalCertificate(LocalCertificate);
			ListHandler.SetSslProvider(SslProvider);
			ServerCertificate = ListHandler.GetCertificateOverride();
			((FileClientBase)ListHandler).GetAsync(Options.GetUserName());
			ListHandler.G(Options.GetPassword());
			((TransferEngine)ListHandler).SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)ListHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)ListHandler).PatchAsync(EncryptionIV.t());
			ListHandler.SetEncryptionKey(EncryptionKey.t());
			ListHandler.SetOverwrite(Overwrite);
			await ApplyLocalHostAsync(ListHandler);
			await ListHandler.SetLocalFileAsync(Description);
			((TransferEngine)ListHandler).SetStartByte(StartByte);
			ListHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Here SetLocalFileAsync is awaited before ApplyLocalHostAsync, which is the reverse of
		/// the settings handler. Reordering them changes which call runs first on the connection.
		/// </summary>
		private async Task BuildUploadAsync()
		{
			if (UploadHandler == null)
			{
				FileEventRelay adapter = new FileEventRelay(this);
				UploadHandler = new ObjectStore(adapter, Scheduler);
				adapter.SetFileOptions(UploadHandler);
			}
			await ApplyFirewallAsync(UploadHandler);
			UploadHandler.SetProxy(Proxy);
			UploadHandler.SetSigningCertificate(ClientCertificate);
			UploadHandler.SetLocalCertificate(LocalCertificate);
			UploadHandler.SetSslProvider(SslProvider);
			ServerCertificate = UploadHandler.GetCertificateOverride();
			// The B2 application key id and application key, as the sync generation hands
			// them over (BackblazeOptions Q = key id, v = key). B2Client's setters for them are
			// the ones the BackblazeB2 component's ApplicationKeyId and ApplicationKey use.
			UploadHandler.HeadAsync(Options.GetServiceName());
			UploadHandler.SetChecksum(Options.GetSource());
			UploadHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			UploadHandler.PutAsync(EncryptionPassword.t());
			((TransferEngine)UploadHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)UploadHandler).SetEncryptionKey(EncryptionKey.t());
			UploadHandler.SetOverwrite(Overwrite);
			await UploadHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(UploadHandler);
			UploadHandler.SetStartByte(StartByte);
			UploadHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// This handler takes the Authorization value through SetAuthorizationHeader in place of the option pair.
		/// SetLocalFileAsync comes before ApplyLocalHostAsync.
		/// </summary>
		private async Task BuildDownloadAsync()
		{
			if (DownloadHandler == null)
			{
				MetadataEventRelay adapter = new MetadataEventRelay(this);
				DownloadHandler = new FileSyncClient(adapter, Scheduler);
				adapter.SetMetadataOptions(DownloadHandler);
			}
			await ApplyFirewallAsync(DownloadHandler);
			DownloadHandler.SetProxy(Proxy);
			DownloadHandler.SetSigningCertificate(ClientCertificate);
			DownloadHandler.SetLocalCertificate(LocalCertificate);
			DownloadHandler.SetSslProvider(SslProvider);
			ServerCertificate = DownloadHandler.GetCertificateOverride();
			DownloadHandler.SetAuthorizationHeader(Authorization.t());
			DownloadHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)DownloadHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)DownloadHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)DownloadHandler).SetEncryptionKey(EncryptionKey.t());
			DownloadHandler.SetOverwrite(Overwrite);
			await DownloadHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(DownloadHandler);
			DownloadHandler.SetStartByte(StartByte);
			DownloadHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Same settings and order as the settings handler: local host first, then
		/// SetLocalFileAsync.
		/// </summary>
		private async Task BuildRecursiveListAsync()
		{
			if (RecursiveListHandler == null)
			{
				FileSinkAdapter adapter = new FileSinkAdapter(this);
				RecursiveListHandler = new S3Storage(adapter, Scheduler);
				adapter.M(RecursiveListHandler);
			}
			await ApplyFirewallAsync(RecursiveListHandler);
			RecursiveListHandler.SetProxy(Proxy);
			RecursiveListHandler.SetSigningCertificate(ClientCertificate);
			RecursiveListHandler.SetLocalCertificate(LocalCertificate);
			RecursiveListHandler.SetSslProvider(SslProvider);
			ServerCertificate = RecursiveListHandler.GetCertificateOverride();
			RecursiveListHandler.SetPostData(Options.GetUserName());
			RecursiveListHandler.op(Options.GetExtraValues());
			RecursiveListHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)RecursiveListHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)RecursiveListHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)RecursiveListHandler).SetEncryptionKey(EncryptionKey.t());
			RecursiveListHandler.SetOverwrite(Overwrite);
			await ApplyLocalHostAsync(RecursiveListHandler);
			await RecursiveListHandler.SetLocalFileAsync(Description);
			RecursiveListHandler.SetStartByte(StartByte);
			RecursiveListHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// This handler also takes the owner in its constructor. SetOverwrite is applied only
		/// after both awaited calls, not with the other settings.
		/// </summary>
		private async Task BuildDeleteAsync()
		{
			if (DeleteHandler == null)
			{
				SharedLinkEventRelay adapter = new SharedLinkEventRelay(this);
				DeleteHandler = new CacheClient(adapter, Scheduler, this);
				adapter.SetSharedLinkOptions(DeleteHandler);
			}
			await ApplyFirewallAsync(DeleteHandler);
			DeleteHandler.SetProxy(Proxy);
			DeleteHandler.SetSigningCertificate(ClientCertificate);
			DeleteHandler.SetLocalCertificate(LocalCertificate);
			DeleteHandler.SetSslProvider(SslProvider);
			ServerCertificate = DeleteHandler.GetCertificateOverride();
			DeleteHandler.SetAuthorizationHeader(Authorization.t());
			DeleteHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			DeleteHandler.PutAsync(EncryptionPassword.t());
			((TransferEngine)DeleteHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)DeleteHandler).SetEncryptionKey(EncryptionKey.t());
			await DeleteHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(DeleteHandler);
			// Applied only after SetLocalFileAsync and ApplyLocalHostAsync have both
			// completed.
			DeleteHandler.SetOverwrite(Overwrite);
			DeleteHandler.SetStartByte(StartByte);
			DeleteHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// The order matches the delete handler. SetLocalFileAsync is awaited before the local
		/// host, and SetOverwrite is deferred to the end.
		/// </summary>
		private async Task BuildRenameAsync()
		{
			if (RenameHandler == null)
			{
				ChangeEventRelay adapter = new ChangeEventRelay(this);
				RenameHandler = new CloudFileSystem(adapter, Scheduler, this);
				adapter.SetChangeOptions(RenameHandler);
			}
			await ApplyFirewallAsync(RenameHandler);
			RenameHandler.SetProxy(Proxy);
			RenameHandler.SetSigningCertificate(ClientCertificate);
			RenameHandler.SetLocalCertificate(LocalCertificate);
			RenameHandler.SetSslProvider(SslProvider);
			ServerCertificate = RenameHandler.GetCertificateOverride();
			RenameHandler.SetAuthorizationHeader(Authorization.t());
			RenameHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			RenameHandler.PutAsync(EncryptionPassword.t());
			((TransferEngine)RenameHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)RenameHandler).SetEncryptionKey(EncryptionKey.t());
			await RenameHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(RenameHandler);
			RenameHandler.SetOverwrite(Overwrite);
			RenameHandler.SetStartByte(StartByte);
			RenameHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// This handler receives both the post data and the Authorization value. It gets one more
		/// option through oo at the end.
		/// </summary>
		private async Task BuildAllowEventAsync()
		{
			if (AllowEventHandler == null)
			{
				StreamSinkAdapter adapter = new StreamSinkAdapter(this);
				AllowEventHandler = new GoogleStorage2(adapter, Scheduler, this);
				adapter.M(AllowEventHandler);
			}
			await ApplyFirewallAsync(AllowEventHandler);
			AllowEventHandler.SetProxy(Proxy);
			AllowEventHandler.SetSigningCertificate(ClientCertificate);
			AllowEventHandler.SetLocalCertificate(LocalCertificate);
			AllowEventHandler.SetSslProvider(SslProvider);
			ServerCertificate = AllowEventHandler.GetCertificateOverride();
			((ListingState<TextRecord2, StorageObject, BlockEntry>)AllowEventHandler).SetPostData(Options.GetUserName());
			AllowEventHandler.SetAuthorizationHeader(Authorization.t());
			AllowEventHandler.op(Options.GetExtraValues());
			AllowEventHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)AllowEventHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)AllowEventHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)AllowEventHandler).SetEncryptionKey(EncryptionKey.t());
			AllowEventHandler.SetOverwrite(Overwrite);
			await ApplyLocalHostAsync(AllowEventHandler);
			await AllowEventHandler.SetLocalFileAsync(Description);
			// Applied after both awaited calls, before the offset and the timeout.
			AllowEventHandler.oo(Options.GetAuthProperties());
			AllowEventHandler.SetStartByte(StartByte);
			AllowEventHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// SetAuthMechanism and SetDelegationToken replace the header and post-data settings
		/// used by the other handlers.
		/// </summary>
		private async Task BuildMkdirAsync()
		{
			if (MkdirHandler == null)
			{
				ResourceEventRelay adapter = new ResourceEventRelay(this);
				MkdirHandler = new HadoopDfsFileSystem(adapter, Scheduler, this);
				adapter.SetResourceOptions(MkdirHandler);
			}
			await ApplyFirewallAsync(MkdirHandler);
			MkdirHandler.SetProxy(Proxy);
			MkdirHandler.SetSigningCertificate(ClientCertificate);
			MkdirHandler.SetLocalCertificate(LocalCertificate);
			MkdirHandler.SetSslProvider(SslProvider);
			ServerCertificate = MkdirHandler.GetCertificateOverride();
			MkdirHandler.SetAuthMechanism(Options.GetAuthMechanism());
			((WebHdfsClient2)MkdirHandler).SetDelegationToken(Authorization.t());
			MkdirHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)MkdirHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)MkdirHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)MkdirHandler).SetEncryptionKey(EncryptionKey.t());
			MkdirHandler.SetOverwrite(Overwrite);
			await ApplyLocalHostAsync(MkdirHandler);
			await MkdirHandler.SetLocalFileAsync(Description);
			((WebHdfsClient2)MkdirHandler).PostAsync(Options.GetProperties());
			MkdirHandler.SetStartByte(StartByte);
			((WebHdfsClient2)MkdirHandler).PatchAsync(Options.GetAuthSource());
			MkdirHandler.SetUserName(Options.GetOptions());
			MkdirHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Same settings as the settings handler.
		/// </summary>
		private async Task BuildProviderKindAsync()
		{
			if (ProviderKindHandler == null)
			{
				BlockSinkAdapter adapter = new BlockSinkAdapter(this);
				ProviderKindHandler = new IbmStorageFileSystem(adapter, Scheduler, this);
				adapter.M(ProviderKindHandler);
			}
			await ApplyFirewallAsync(ProviderKindHandler);
			ProviderKindHandler.SetProxy(Proxy);
			ProviderKindHandler.SetSigningCertificate(ClientCertificate);
			ProviderKindHandler.SetLocalCertificate(LocalCertificate);
			ProviderKindHandler.SetSslProvider(SslProvider);
			ServerCertificate = ProviderKindHandler.GetCertificateOverride();
			ProviderKindHandler.SetPostData(Options.GetUserName());
			ProviderKindHandler.op(Options.GetExtraValues());
			ProviderKindHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)ProviderKindHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)ProviderKindHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)ProviderKindHandler).SetEncryptionKey(EncryptionKey.t());
			ProviderKindHandler.SetOverwrite(Overwrite);
			await ApplyLocalHostAsync(ProviderKindHandler);
			await ProviderKindHandler.SetLocalFileAsync(Description);
			ProviderKindHandler.SetStartByte(StartByte);
			ProviderKindHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Same settings and order as the settings handler.
		/// </summary>
		private async Task BuildProviderStatusAsync()
		{
			if (ProviderStatusHandler == null)
			{
				ChunkSinkAdapter adapter = new ChunkSinkAdapter(this);
				ProviderStatusHandler = new LinodeStorage(adapter, Scheduler, this);
				adapter.M(ProviderStatusHandler);
			}
			await ApplyFirewallAsync(ProviderStatusHandler);
			ProviderStatusHandler.SetProxy(Proxy);
			ProviderStatusHandler.SetSigningCertificate(ClientCertificate);
			ProviderStatusHandler.SetLocalCertificate(LocalCertificate);
			ProviderStatusHandler.SetSslProvider(SslProvider);
			ServerCertificate = ProviderStatusHandler.GetCertificateOverride();
			ProviderStatusHandler.SetPostData(Options.GetUserName());
			ProviderStatusHandler.op(Options.GetExtraValues());
			ProviderStatusHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)ProviderStatusHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)ProviderStatusHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)ProviderStatusHandler).SetEncryptionKey(EncryptionKey.t());
			ProviderStatusHandler.SetOverwrite(Overwrite);
			await ApplyLocalHostAsync(ProviderStatusHandler);
			await ProviderStatusHandler.SetLocalFileAsync(Description);
			ProviderStatusHandler.SetStartByte(StartByte);
			ProviderStatusHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Same layout as the delete and rename handlers. SetLocalFileAsync runs before the local
		/// host, and SetOverwrite waits for the end.
		/// </summary>
		private async Task BuildAppendAsync()
		{
			if (AppendHandler == null)
			{
				DriveEventRelay adapter = new DriveEventRelay(this);
				AppendHandler = new StorageClient(adapter, Scheduler, this);
				adapter.SetDriveOptions(AppendHandler);
			}
			await ApplyFirewallAsync(AppendHandler);
			AppendHandler.SetProxy(Proxy);
			AppendHandler.SetSigningCertificate(ClientCertificate);
			AppendHandler.SetLocalCertificate(LocalCertificate);
			AppendHandler.SetSslProvider(SslProvider);
			ServerCertificate = AppendHandler.GetCertificateOverride();
			AppendHandler.SetAuthorizationHeader(Authorization.t());
			AppendHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)AppendHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)AppendHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)AppendHandler).SetEncryptionKey(EncryptionKey.t());
			await AppendHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(AppendHandler);
			AppendHandler.SetOverwrite(Overwrite);
			AppendHandler.SetStartByte(StartByte);
			AppendHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Same settings and order as the settings handler. This handler is built without
		/// the owner as a third constructor argument.
		/// </summary>
		private async Task BuildProviderTrashAsync()
		{
			if (ProviderTrashHandler == null)
			{
				SegmentSinkAdapter adapter = new SegmentSinkAdapter(this);
				ProviderTrashHandler = new RetentionClient(adapter, Scheduler);
				adapter.M(ProviderTrashHandler);
			}
			await ApplyFirewallAsync(ProviderTrashHandler);
			ProviderTrashHandler.SetProxy(Proxy);
			ProviderTrashHandler.SetSigningCertificate(ClientCertificate);
			ProviderTrashHandler.SetLocalCertificate(LocalCertificate);
			ProviderTrashHandler.SetSslProvider(SslProvider);
			ServerCertificate = ProviderTrashHandler.GetCertificateOverride();
			ProviderTrashHandler.SetPostData(Options.GetUserName());
			ProviderTrashHandler.op(Options.GetExtraValues());
			ProviderTrashHandler.SetEncryptionAlgorithm(EncryptionAlgorithm);
			((TransferEngine)ProviderTrashHandler).PutAsync(EncryptionPassword.t());
			((TransferEngine)ProviderTrashHandler).PatchAsync(EncryptionIV.t());
			((TransferEngine)ProviderTrashHandler).SetEncryptionKey(EncryptionKey.t());
			ProviderTrashHandler.SetOverwrite(Overwrite);
			await ApplyLocalHostAsync(ProviderTrashHandler);
			await ProviderTrashHandler.SetLocalFileAsync(Description);
			ProviderTrashHandler.SetStartByte(StartByte);
			ProviderTrashHandler.Lq(((ITimeoutSettings)this).M());
		}
	}
}
