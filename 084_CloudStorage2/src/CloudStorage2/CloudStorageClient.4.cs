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
			handler.GetFirewall().SetStatusText(Proxy.GetStatusText());
			if (handler.GetFirewall().Equals(Proxy)) return;
			bool reconnect = false;
			try
			{
				handler.SetFirewall(Proxy);
			}
			catch (CodecException ex)
			{
				reconnect = ex.GetCode() == 211;
			}
			if (reconnect)
			{
				FireLog(1, "Firewall changed, disconnect the current connection", "Info");
				await handler.CloseAsync2();
				handler.SetFirewall(Proxy);
			}
		}

		/// <summary>
		/// Same rule as ApplyFirewallAsync for the local host (Label): an unchanged value is
		/// skipped, and on error 211 the handler disconnects and the value is set again.
		/// </summary>
		private async Task ApplyLocalHostAsync(TransferEngine handler)
		{
			if (handler.GetLocalHost().Equals(Label.t())) return;
			bool reconnect = false;
			try
			{
				handler.SetLocalHost(Label.t());
			}
			catch (CodecException ex)
			{
				reconnect = ex.GetCode() == 211;
			}
			if (reconnect)
			{
				FireLog(1, "LocalHost changed, disconnect the current connection", "Info");
				await handler.CloseAsync2();
				handler.SetLocalHost(Label.t());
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
			// Certificate and SSL-mode settings are applied before iV() is read, so
			// CertificateStore reflects this connection's settings.
			SettingsHandler.oX(SslSettings);
			SettingsHandler.tf(RemoteCertificate);
			SettingsHandler.fZ(LocalCertificate);
			SettingsHandler.tE(SslMode);
			CertificateStore = SettingsHandler.iV();
			SettingsHandler.SetPostData(Options.GetUserName());
			SettingsHandler.op(Options.GetExtraValues());
			SettingsHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)SettingsHandler).PutAsync(UserName.t());
			((TransferEngine)SettingsHandler).PatchAsync(Password.t());
			((TransferEngine)SettingsHandler).SetEncryptionKey(Banner.t());
			SettingsHandler.SetOverwrite(IsSecureMode);
			// For this handler, ApplyLocalHostAsync is awaited before
			// SetLocalFileAsync. Some other handlers use the reverse order.
			await ApplyLocalHostAsync(SettingsHandler);
			await SettingsHandler.SetLocalFileAsync(Description);
			// The start offset and the timeout from ITimeoutSettings are applied last,
			// after every awaited step has succeeded.
			SettingsHandler.SetStartByte(TransferOffset);
			SettingsHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// Same pattern, but the option values go through v and y rather than SetPostData and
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
			RetrieveHandler.oX(SslSettings);
			RetrieveHandler.tf(RemoteCertificate);
			RetrieveHandler.fZ(LocalCertificate);
			RetrieveHandler.tE(SslMode);
			CertificateStore = RetrieveHandler.iV();
			RetrieveHandler.v(Options.GetUserName());
			((BlobClient)RetrieveHandler).y(Options.GetPassword());
			RetrieveHandler.SetEncryptionAlgorithm(ResponseCode);
			RetrieveHandler.PutAsync(UserName.t());
			((TransferEngine)RetrieveHandler).PatchAsync(Password.t());
			((TransferEngine)RetrieveHandler).SetEncryptionKey(Banner.t());
			RetrieveHandler.SetOverwrite(IsSecureMode);
			await ApplyLocalHostAsync(RetrieveHandler);
			await RetrieveHandler.SetLocalFileAsync(Description);
			// This handler also receives an empty string through K before the offset
			// is applied.
			RetrieveHandler.K("");
			RetrieveHandler.SetStartByte(TransferOffset);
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
			ListHandler.oX(SslSettings);
			ListHandler.tf(RemoteCertificate);
			ListHandler.fZ(LocalCertificate);
			ListHandler.tE(SslMode);
			CertificateStore = ListHandler.iV();
			((FileClientBase)ListHandler).GetAsync(Options.GetUserName());
			ListHandler.G(Options.GetPassword());
			((TransferEngine)ListHandler).SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)ListHandler).PutAsync(UserName.t());
			((TransferEngine)ListHandler).PatchAsync(Password.t());
			ListHandler.SetEncryptionKey(Banner.t());
			ListHandler.SetOverwrite(IsSecureMode);
			await ApplyLocalHostAsync(ListHandler);
			await ListHandler.SetLocalFileAsync(Description);
			((TransferEngine)ListHandler).SetStartByte(TransferOffset);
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
			UploadHandler.oX(SslSettings);
			UploadHandler.tf(RemoteCertificate);
			UploadHandler.fZ(LocalCertificate);
			UploadHandler.tE(SslMode);
			CertificateStore = UploadHandler.iV();
			// Options are read through P and i rather than the y/u or y/H pairs used
			// elsewhere.
			UploadHandler.Q(Options.GetServiceName());
			UploadHandler.v(Options.GetSource());
			UploadHandler.SetEncryptionAlgorithm(ResponseCode);
			UploadHandler.PutAsync(UserName.t());
			((TransferEngine)UploadHandler).PatchAsync(Password.t());
			((TransferEngine)UploadHandler).SetEncryptionKey(Banner.t());
			UploadHandler.SetOverwrite(IsSecureMode);
			await UploadHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(UploadHandler);
			UploadHandler.SetStartByte(TransferOffset);
			UploadHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// This handler takes Host through SetAuthorizationHeader in place of the option pair.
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
			DownloadHandler.oX(SslSettings);
			DownloadHandler.tf(RemoteCertificate);
			DownloadHandler.fZ(LocalCertificate);
			DownloadHandler.tE(SslMode);
			CertificateStore = DownloadHandler.iV();
			DownloadHandler.SetAuthorizationHeader(Host.t());
			DownloadHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)DownloadHandler).PutAsync(UserName.t());
			((TransferEngine)DownloadHandler).PatchAsync(Password.t());
			((TransferEngine)DownloadHandler).SetEncryptionKey(Banner.t());
			DownloadHandler.SetOverwrite(IsSecureMode);
			await DownloadHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(DownloadHandler);
			DownloadHandler.SetStartByte(TransferOffset);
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
			RecursiveListHandler.oX(SslSettings);
			RecursiveListHandler.tf(RemoteCertificate);
			RecursiveListHandler.fZ(LocalCertificate);
			RecursiveListHandler.tE(SslMode);
			CertificateStore = RecursiveListHandler.iV();
			RecursiveListHandler.SetPostData(Options.GetUserName());
			RecursiveListHandler.op(Options.GetExtraValues());
			RecursiveListHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)RecursiveListHandler).PutAsync(UserName.t());
			((TransferEngine)RecursiveListHandler).PatchAsync(Password.t());
			((TransferEngine)RecursiveListHandler).SetEncryptionKey(Banner.t());
			RecursiveListHandler.SetOverwrite(IsSecureMode);
			await ApplyLocalHostAsync(RecursiveListHandler);
			await RecursiveListHandler.SetLocalFileAsync(Description);
			RecursiveListHandler.SetStartByte(TransferOffset);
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
			DeleteHandler.oX(SslSettings);
			DeleteHandler.tf(RemoteCertificate);
			DeleteHandler.fZ(LocalCertificate);
			DeleteHandler.tE(SslMode);
			CertificateStore = DeleteHandler.iV();
			DeleteHandler.SetAuthorizationHeader(Host.t());
			DeleteHandler.SetEncryptionAlgorithm(ResponseCode);
			DeleteHandler.PutAsync(UserName.t());
			((TransferEngine)DeleteHandler).PatchAsync(Password.t());
			((TransferEngine)DeleteHandler).SetEncryptionKey(Banner.t());
			await DeleteHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(DeleteHandler);
			// Applied only after SetLocalFileAsync and ApplyLocalHostAsync have both
			// completed.
			DeleteHandler.SetOverwrite(IsSecureMode);
			DeleteHandler.SetStartByte(TransferOffset);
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
			RenameHandler.oX(SslSettings);
			RenameHandler.tf(RemoteCertificate);
			RenameHandler.fZ(LocalCertificate);
			RenameHandler.tE(SslMode);
			CertificateStore = RenameHandler.iV();
			RenameHandler.SetAuthorizationHeader(Host.t());
			RenameHandler.SetEncryptionAlgorithm(ResponseCode);
			RenameHandler.PutAsync(UserName.t());
			((TransferEngine)RenameHandler).PatchAsync(Password.t());
			((TransferEngine)RenameHandler).SetEncryptionKey(Banner.t());
			await RenameHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(RenameHandler);
			RenameHandler.SetOverwrite(IsSecureMode);
			RenameHandler.SetStartByte(TransferOffset);
			RenameHandler.Lq(((ITimeoutSettings)this).M());
		}

		/// <summary>
		/// This handler receives both the post data and the Host header. It gets one more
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
			AllowEventHandler.oX(SslSettings);
			AllowEventHandler.tf(RemoteCertificate);
			AllowEventHandler.fZ(LocalCertificate);
			AllowEventHandler.tE(SslMode);
			CertificateStore = AllowEventHandler.iV();
			((ListingState<TextRecord2, StorageObject, BlockEntry>)AllowEventHandler).SetPostData(Options.GetUserName());
			AllowEventHandler.SetAuthorizationHeader(Host.t());
			AllowEventHandler.op(Options.GetExtraValues());
			AllowEventHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)AllowEventHandler).PutAsync(UserName.t());
			((TransferEngine)AllowEventHandler).PatchAsync(Password.t());
			((TransferEngine)AllowEventHandler).SetEncryptionKey(Banner.t());
			AllowEventHandler.SetOverwrite(IsSecureMode);
			await ApplyLocalHostAsync(AllowEventHandler);
			await AllowEventHandler.SetLocalFileAsync(Description);
			// Applied after both awaited calls, before the offset and the timeout.
			AllowEventHandler.oo(Options.GetAuthProperties());
			AllowEventHandler.SetStartByte(TransferOffset);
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
			MkdirHandler.oX(SslSettings);
			MkdirHandler.tf(RemoteCertificate);
			MkdirHandler.fZ(LocalCertificate);
			MkdirHandler.tE(SslMode);
			CertificateStore = MkdirHandler.iV();
			MkdirHandler.SetAuthMechanism(Options.GetAuthMechanism());
			((WebHdfsClient2)MkdirHandler).SetDelegationToken(Host.t());
			MkdirHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)MkdirHandler).PutAsync(UserName.t());
			((TransferEngine)MkdirHandler).PatchAsync(Password.t());
			((TransferEngine)MkdirHandler).SetEncryptionKey(Banner.t());
			MkdirHandler.SetOverwrite(IsSecureMode);
			await ApplyLocalHostAsync(MkdirHandler);
			await MkdirHandler.SetLocalFileAsync(Description);
			((WebHdfsClient2)MkdirHandler).PostAsync(Options.GetProperties());
			MkdirHandler.SetStartByte(TransferOffset);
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
			ProviderKindHandler.oX(SslSettings);
			ProviderKindHandler.tf(RemoteCertificate);
			ProviderKindHandler.fZ(LocalCertificate);
			ProviderKindHandler.tE(SslMode);
			CertificateStore = ProviderKindHandler.iV();
			ProviderKindHandler.SetPostData(Options.GetUserName());
			ProviderKindHandler.op(Options.GetExtraValues());
			ProviderKindHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)ProviderKindHandler).PutAsync(UserName.t());
			((TransferEngine)ProviderKindHandler).PatchAsync(Password.t());
			((TransferEngine)ProviderKindHandler).SetEncryptionKey(Banner.t());
			ProviderKindHandler.SetOverwrite(IsSecureMode);
			await ApplyLocalHostAsync(ProviderKindHandler);
			await ProviderKindHandler.SetLocalFileAsync(Description);
			ProviderKindHandler.SetStartByte(TransferOffset);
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
			ProviderStatusHandler.oX(SslSettings);
			ProviderStatusHandler.tf(RemoteCertificate);
			ProviderStatusHandler.fZ(LocalCertificate);
			ProviderStatusHandler.tE(SslMode);
			CertificateStore = ProviderStatusHandler.iV();
			ProviderStatusHandler.SetPostData(Options.GetUserName());
			ProviderStatusHandler.op(Options.GetExtraValues());
			ProviderStatusHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)ProviderStatusHandler).PutAsync(UserName.t());
			((TransferEngine)ProviderStatusHandler).PatchAsync(Password.t());
			((TransferEngine)ProviderStatusHandler).SetEncryptionKey(Banner.t());
			ProviderStatusHandler.SetOverwrite(IsSecureMode);
			await ApplyLocalHostAsync(ProviderStatusHandler);
			await ProviderStatusHandler.SetLocalFileAsync(Description);
			ProviderStatusHandler.SetStartByte(TransferOffset);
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
			AppendHandler.oX(SslSettings);
			AppendHandler.tf(RemoteCertificate);
			AppendHandler.fZ(LocalCertificate);
			AppendHandler.tE(SslMode);
			CertificateStore = AppendHandler.iV();
			AppendHandler.SetAuthorizationHeader(Host.t());
			AppendHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)AppendHandler).PutAsync(UserName.t());
			((TransferEngine)AppendHandler).PatchAsync(Password.t());
			((TransferEngine)AppendHandler).SetEncryptionKey(Banner.t());
			await AppendHandler.SetLocalFileAsync(Description);
			await ApplyLocalHostAsync(AppendHandler);
			AppendHandler.SetOverwrite(IsSecureMode);
			AppendHandler.SetStartByte(TransferOffset);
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
			ProviderTrashHandler.oX(SslSettings);
			ProviderTrashHandler.tf(RemoteCertificate);
			ProviderTrashHandler.fZ(LocalCertificate);
			ProviderTrashHandler.tE(SslMode);
			CertificateStore = ProviderTrashHandler.iV();
			ProviderTrashHandler.SetPostData(Options.GetUserName());
			ProviderTrashHandler.op(Options.GetExtraValues());
			ProviderTrashHandler.SetEncryptionAlgorithm(ResponseCode);
			((TransferEngine)ProviderTrashHandler).PutAsync(UserName.t());
			((TransferEngine)ProviderTrashHandler).PatchAsync(Password.t());
			((TransferEngine)ProviderTrashHandler).SetEncryptionKey(Banner.t());
			ProviderTrashHandler.SetOverwrite(IsSecureMode);
			await ApplyLocalHostAsync(ProviderTrashHandler);
			await ProviderTrashHandler.SetLocalFileAsync(Description);
			ProviderTrashHandler.SetStartByte(TransferOffset);
			ProviderTrashHandler.Lq(((ITimeoutSettings)this).M());
		}
	}
}
