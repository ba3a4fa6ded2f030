/*
 * Relays fragment-completion and part-listing events from a listing state on to the owning client,
 * and declares a set of sealed client adapters. PartTransferHandler builds its three object lists
 * in the constructor and hands them back through its Get overrides. Its Create overrides instead
 * return a fresh settings, context or result object on every call. An event reaches a client only
 * when the owner given to the constructor implements ICloudStorageClient; otherwise the event
 * overrides do nothing.
 */
namespace CloudStorage2
{
    sealed partial class PartTransferHandler : ListingState<TextRecord2, StorageObject, BlockEntry>
    {
        /// <summary>
        /// The interrupt array is passed on as the same object, so any element the target writes
        /// into it is seen by the code that raised the event.
        /// </summary>
        public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
        {
 
                if (this.target != null)
                {
                    this.target.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
                }
     
        }

        /// <summary>
        /// With no target the part details are dropped; nothing here queues or stores them.
        /// </summary>
        public override void FirePartList(int partNumber, string partId, string eTag, long size, string lastModified, string checksum, string extra)
        {

                if (this.target != null)
                {
                    this.target.FirePartList(partNumber, partId, eTag, size, lastModified, checksum, extra);
                }
   
        }


        /// <summary>
        /// Assigned only in the constructor, and left null when the owner is null or of any type
        /// that does not implement ICloudStorageClient.
        /// </summary>
        ICloudStorageClient target;

        public PartTransferHandler(object owner, object source)
            : base(owner, source, 0)
        {
            Fragments = new ObjectList2();
            Parts = new ObjectList2();
            Blocks = new ObjectList2();
            this.target = null;
            if (owner is ICloudStorageClient) this.target =
                (ICloudStorageClient)owner;
        }

        /// <summary>
        /// Each call returns a new instance, unlike the list getters below, which return the lists
        /// held in fields.
        /// </summary>
        protected internal override TextRecord2 CreateSettings()
        {
            return new TextRecord2();
        }
        protected internal override StorageObject CreateContext()
        {
            return new StorageObject();
        }
        protected internal override BlockEntry CreateResult()
        {
            return new BlockEntry();
        }

        /// <summary>
        /// Returns whatever Fragments holds, which the constructor sets to a new list, so repeated
        /// calls give the same instance.
        /// </summary>
        protected internal override ObjectList2 GetFragments()
        {
            return Fragments;
        }
        protected internal override ObjectList2 GetParts()
        {
            return Parts;
        }
        protected internal override ObjectList2 GetBlocks()
        {
            return Blocks;
        }
    }

    /// <summary>
    /// The six adapters in this file differ only in the one service interface each adds to the same
    /// four event interfaces; each constructor just passes the client on to StorageClientBase.
    /// </summary>
    sealed class PartSinkAdapter : StorageClientBase<TextRecord2, StorageObject, BlockEntry>, ICloudStorageClient, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents
    {
        public PartSinkAdapter(CloudStorageClient client)
            : base(client)
        {
        }
    }
    sealed class FileSinkAdapter : StorageClientBase<TextRecord2, StorageObject, BlockEntry>, ICloudStorage2, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents
    {
        public FileSinkAdapter(CloudStorageClient client)
            : base(client)
        {
        }
    }
    sealed class StreamSinkAdapter : StorageClientBase<TextRecord2, StorageObject, BlockEntry>, IStorageService, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents
    {
        public StreamSinkAdapter(CloudStorageClient client)
            : base(client)
        {
        }
    }
    sealed class BlockSinkAdapter : StorageClientBase<TextRecord2, StorageObject, BlockEntry>, IBlockSink, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents
    {
        public BlockSinkAdapter(CloudStorageClient client)
            : base(client)
        {
        }
    }
    sealed class ChunkSinkAdapter : StorageClientBase<TextRecord2, StorageObject, BlockEntry>, IChunkSink, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents
    {
        public ChunkSinkAdapter(CloudStorageClient client)
            : base(client)
        {
        }
    }
    sealed class SegmentSinkAdapter : StorageClientBase<TextRecord2, StorageObject, BlockEntry>, IStorageProvider2, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents
    {
        public SegmentSinkAdapter(CloudStorageClient client)
            : base(client)
        {
        }
    }
}
