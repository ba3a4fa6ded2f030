/*
 * Handles the client's configuration commands and wraps the per-provider handlers.
 * ExecuteCommandAsync answers a fixed set of shared setting names itself. Every other name, and
 * any write to NormalizedFileName, goes to a handler chosen by the numeric ServiceProvider value.
 * Each handler is created on first use, paired with a relay or adapter that refers back to this
 * client, and cached in its own field. Later commands reuse that handler, and so does
 * FlushProviderHandlerAsync, which flushes only the handler of the current ServiceProvider.
 * RunDeleteFileAsync and RunDownloadAsync are thin wrappers over RunPipelineAsync.
 */
using System;
using System.Threading.Tasks;


namespace CloudStorage2
{
    internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents
    {
        /// <summary>
        /// Handles the settings shared by every provider and forwards any other name to the handler
        /// of the provider selected by ServiceProvider. context.AsksForValue() picks the direction: false
        /// stores the value and returns an empty string, true returns the current value.
        /// </summary>
        public override async Task<string> ExecuteCommandAsync(ApiRequest context)
        {
            // Reading it returns the bool as "True" or "False".
            if (context.NameEquals("AllowTransferEventOnly"))
            {
                // The test compares against false explicitly, so only a request that does not ask
                // for a value stores one; each later setting block follows the same shape.
                if ((context.AsksForValue()) == false)
                {
                    AllowTransferEventOnly = context.ValueAsBool();
                    return "";
                }
                return AllowTransferEventOnly.ToString() ?? "";
            }
            // DateFormat is an object rather than a plain string: the raw request text goes
            // unchanged to SetTo, and a read returns whatever AsString renders from the stored
            // state.
            if (context.NameEquals("DateFormat"))
            {
                if ((context.AsksForValue()) == false)
                {
                    DateFormat.SetTo(context.ValueText());
                    return "";
                }
                return DateFormat.AsString();
            }
            // The IV goes through SetEncryptionIV and GetEncryptionIV. Both the read and the write use the
            // same pair, so one value is stored and returned.
            if (context.NameEquals("EncryptionIV"))
            {
                if ((context.AsksForValue()) == false)
                {
                    SetEncryptionIV(context.ValueText());
                    return "";
                }
                return this.GetEncryptionIV();
            }
            // The key is kept through SetEncryptionKey and GetEncryptionKey, which likewise form the write and
            // read pair for this setting.
            if (context.NameEquals("EncryptionKey"))
            {
                if ((context.AsksForValue()) == false)
                {
                    SetEncryptionKey(context.ValueText());
                    return "";
                }
                return this.GetEncryptionKey();
            }
            // This setting is stored in and read from IsCaseSensitive, so writing true here sets
            // IsCaseSensitive to true and a later read returns that property's text, "True".
            if (context.NameEquals("IgnoreFileMaskCasing"))
            {
                if ((context.AsksForValue()) == false)
                {
                    IsCaseSensitive = context.ValueAsBool();
                    return "";
                }
                return IsCaseSensitive.ToString() ?? "";
            }
            // Read back as the literal "True" or "False".
            if (context.NameEquals("NewVersionOnOverwrite"))
            {
                if ((context.AsksForValue()) == false)
                {
                    NewVersionOnOverwrite = context.ValueAsBool();
                    return "";
                }
                return NewVersionOnOverwrite ? "True" : "False";
            }
            // NormalizedFileName can only be read. When context.AsksForValue() is false this block returns
            // nothing and control falls through to the provider handler below, so writing it
            // reaches the provider rather than failing here.
            if (context.NameEquals("NormalizedFileName"))
            {
                // Only a read enters this block, and the ServiceProvider check sits inside it, so
                // a write never reaches the 601 exception.
                if ((context.AsksForValue()) == true)
                {
                    // A read under any ServiceProvider other than 3 throws CodecException with
                    // code 601 instead of falling through to a handler.
                    if ((ServiceProvider != 3))
                    {
                        throw new CodecException(601, "NormalizedFileName can only be used with the GoogleDrive provider.");
                    }
                    int index = context.TargetIndex();
                    // An index outside 0 to Count minus 1 yields an empty string rather than an
                    // exception; with two transfers, index 2 or -1 both return "".
                    if (index >= 0 && index < Transfers.Count)
                    {
                        // The cast assumes every entry in Transfers is a DirectoryListEntry while
                        // provider 3 is active. Any other entry type throws InvalidCastException.
                        return (((DirectoryListEntry)(Transfers[index])).GetComment());
                    }
                    return "";
                }
            }
            if (context.NameEquals("RecursiveDirList"))
            {
                if ((context.AsksForValue()) == false)
                {
                    RecursiveDirList = context.ValueAsBool();
                    return "";
                }
                return RecursiveDirList.ToString() ?? "";
            }
            // Names not handled above arrive here. Each case label owns one cached handler field.
            // That pairing is fixed only by this switch and the one in FlushProviderHandlerAsync,
            // so both must name the same field for a given value.
            switch (ServiceProvider)
            {
                case (0):
                    // Creation order matters. The adapter is built first because the handler
                    // constructor takes it, and SetSource then gives the adapter the handler it
                    // now serves, which could not exist when the adapter was constructed. The
                    // field keeps the handler, so later commands skip this block.
                    if (SettingsHandler == null)
                    {
                        var partAdapter = new PartSinkAdapter(this);
                        SettingsHandler = new PartTransferHandler(partAdapter, this.Scheduler);
                        partAdapter.SetSource(SettingsHandler);
                    }
                    return await SettingsHandler.SendRequestAsync(context);
                case (6):
                    // This case uses the same lazy pattern with a relay instead of an adapter; the
                    // back link is made through SetBlobOptions, and each relay type in this switch
                    // has its own setter name.
                    if (RetrieveHandler == null)
                    {
                        var blobRelay = new BlobEventRelay(this);
                        RetrieveHandler = new RemoteStorageClient(blobRelay, this.Scheduler);
                        blobRelay.SetBlobOptions(RetrieveHandler);
                    }
                    return await RetrieveHandler.SendRequestAsync(context);
                case (11):
                    if (ListHandler == null)
                    {
                        var shareRelay = new ShareEventRelay(this);
                        ListHandler = new FileStorageClient(shareRelay, this.Scheduler);
                        shareRelay.SetShareOptions(ListHandler);
                    }
                    return await ListHandler.SendRequestAsync(context);
                case (12):
                    if (UploadHandler == null)
                    {
                        var fileRelay = new FileEventRelay(this);
                        UploadHandler = new ObjectStore(fileRelay, this.Scheduler);
                        fileRelay.SetFileOptions(UploadHandler);
                    }
                    return await UploadHandler.SendRequestAsync(context);
                case (1):
                    if (DownloadHandler == null)
                    {
                        var metadataRelay = new MetadataEventRelay(this);
                        DownloadHandler = new FileSyncClient(metadataRelay, this.Scheduler);
                        metadataRelay.SetMetadataOptions(DownloadHandler);
                    }
                    return await DownloadHandler.SendRequestAsync(context);
                case (8):
                    if (RecursiveListHandler == null)
                    {
                        var fileAdapter = new FileSinkAdapter(this);
                        RecursiveListHandler = new S3Storage(fileAdapter, this.Scheduler);
                        fileAdapter.SetSource(RecursiveListHandler);
                    }
                    // This case forwards the request through ReadConfigValue rather than
                    // SendRequestAsync.
                    return await RecursiveListHandler.ReadConfigValue(context);
                case (2):
                    if (DeleteHandler == null)
                    {
                        var sharedLinkRelay = new SharedLinkEventRelay(this);
                        // For this and several later providers, the handler constructor also
                        // receives this client directly, besides the relay that wraps it.
                        DeleteHandler = new CacheClient(sharedLinkRelay, this.Scheduler, this);
                        sharedLinkRelay.SetSharedLinkOptions(DeleteHandler);
                    }
                    return await DeleteHandler.SendRequestAsync(context);
                case (3):
                    if (RenameHandler == null)
                    {
                        var changeRelay = new ChangeEventRelay(this);
                        RenameHandler = new CloudFileSystem(changeRelay, this.Scheduler, this);
                        changeRelay.SetChangeOptions(RenameHandler);
                    }
                    return await RenameHandler.SendRequestAsync(context);
                case (9):
                    if (AllowEventHandler == null)
                    {
                        var streamAdapter = new StreamSinkAdapter(this);
                        AllowEventHandler = new GoogleStorageFileSystem(streamAdapter, this.Scheduler, this);
                        streamAdapter.SetSource(AllowEventHandler);
                    }
                    return await AllowEventHandler.SendRequestAsync(context);
                case (10):
                    if (MkdirHandler == null)
                    {
                        var resourceRelay = new ResourceEventRelay(this);
                        MkdirHandler = new HadoopDfsFileSystem(resourceRelay, this.Scheduler, this);
                        resourceRelay.SetResourceOptions(MkdirHandler);
                    }
                    return await MkdirHandler.SendRequestAsync(context);
                case (13):
                    if (ProviderKindHandler == null)
                    {
                        var blockAdapter = new BlockSinkAdapter(this);
                        ProviderKindHandler = new IbmStorageFileSystem(blockAdapter, this.Scheduler, this);
                        blockAdapter.SetSource(ProviderKindHandler);
                    }
                    return await ProviderKindHandler.SendRequestAsync(context);
                case (14):
                    if (ProviderStatusHandler == null)
                    {
                        var chunkAdapter = new ChunkSinkAdapter(this);
                        ProviderStatusHandler = new LinodeStorage(chunkAdapter, this.Scheduler, this);
                        chunkAdapter.SetSource(ProviderStatusHandler);
                    }
                    return await ProviderStatusHandler.SendRequestAsync(context);
                case (4):
                    if (AppendHandler == null)
                    {
                        var driveRelay = new DriveEventRelay(this);
                        AppendHandler = new StorageClient(driveRelay, this.Scheduler, this);
                        driveRelay.SetDriveOptions(AppendHandler);
                    }
                    return await AppendHandler.SendRequestAsync(context);
                case (7):
                    if (ProviderTrashHandler == null)
                    {
                        var segmentAdapter = new SegmentSinkAdapter(this);
                        ProviderTrashHandler = new RetentionClient(segmentAdapter, this.Scheduler);
                        segmentAdapter.SetSource(ProviderTrashHandler);
                    }
                    // This case forwards the request through ResolveRenameTargetAsync rather than
                    // SendRequestAsync.
                    return await ProviderTrashHandler.ResolveRenameTargetAsync(context);
                default:
                    // Any ServiceProvider value without a case, including a negative one, gets the
                    // base class behavior, and no handler is created.
                    return await base.ExecuteCommandAsync(context);
            }
        }

        internal async Task RunDeleteFileAsync(string requestPath)
        {
            // This delegates to RunPipelineAsync with first argument 6 and the given path;
            // awaiting it lets any exception from the pipeline reach this method's caller.
            await RunPipelineAsync(6, requestPath);
        }

        internal async Task RunDownloadAsync()
        {
            // This works like RunDeleteFileAsync but passes first argument 4 and an empty string,
            // so no path is supplied.
            await RunPipelineAsync(4, "");
        }

        internal async Task FlushProviderHandlerAsync()
        {
            // Only the handler for the current ServiceProvider is flushed. A handler created
            // earlier under a different value is left untouched, and a value with no case does
            // nothing.
            switch (ServiceProvider)
            {
                case (0):
                    // A null field means no command has reached that provider yet, so there is
                    // nothing to flush; unlike ExecuteCommandAsync, this method never creates a
                    // handler.
                    if (SettingsHandler != null)
                    {
                        await SettingsHandler.FlushAsync();
                    }
                    break;
                case (6):
                    if (RetrieveHandler != null)
                    {
                        await RetrieveHandler.FlushAsync();
                    }
                    break;
                case (11):
                    if (ListHandler != null)
                    {
                        await ListHandler.FlushAsync();
                    }
                    break;
                case (12):
                    if (UploadHandler != null)
                    {
                        await UploadHandler.FlushAsync();
                    }
                    break;
                case (1):
                    if (DownloadHandler != null)
                    {
                        await DownloadHandler.FlushAsync();
                    }
                    break;
                case (8):
                    if (RecursiveListHandler != null)
                    {
                        await RecursiveListHandler.FlushAsync();
                    }
                    break;
                case (2):
                    if (DeleteHandler != null)
                    {
                        await DeleteHandler.FlushAsync();
                    }
                    break;
                case (3):
                    if (RenameHandler != null)
                    {
                        await RenameHandler.FlushAsync();
                    }
                    break;
                case (9):
                    if (AllowEventHandler != null)
                    {
                        await AllowEventHandler.FlushAsync();
                    }
                    break;
                case (10):
                    if (MkdirHandler != null)
                    {
                        await MkdirHandler.FlushAsync();
                    }
                    break;
                case (13):
                    if (ProviderKindHandler != null)
                    {
                        await ProviderKindHandler.FlushAsync();
                    }
                    break;
                case (14):
                    if (ProviderStatusHandler != null)
                    {
                        await ProviderStatusHandler.FlushAsync();
                    }
                    break;
                case (4):
                    if (AppendHandler != null)
                    {
                        await AppendHandler.FlushAsync();
                    }
                    break;
                case (7):
                    if (ProviderTrashHandler != null)
                    {
                        await ProviderTrashHandler.FlushAsync();
                    }
                    break;
            }
        }
    }
}
