using System.Threading.Tasks;

namespace CloudStorage2
{
    /// <summary>
    /// The three property-update operations of the AzureBlob component, written as ordinary async
    /// code from the sync engine's SetBlobProperties, SetBlobMetadata and ResizePageBlob
    /// (BlobStorageClient), with this class's fields and request helpers.
    /// </summary>
    internal partial class BlobClient
    {
        /// <summary>
        /// Sends the content properties of the named blob as it appears in the Blobs collection
        /// (the entry with that name and no snapshot id). A blob that is not in the collection
        /// throws 604, so a listing or GetBlobInfo has to come first.
        /// </summary>
        public async Task UpdateBlobInfo(string blob)
        {
            EnsureContainerSet();
            ValidateValue(blob, "Blob must be specified when calling this method.", true);
            RequestContext info = FindListedBlob(blob);
            if (info == null)
                throw new CodecException(604, "Could not find an item in the Blobs collection property with the specified blob name.");
            TextBuilder3 url = new TextBuilder3();
            BuildBlobUrl(containerName.GetText(), blob, url);
            AddCustomHeader("comp", "properties");
            AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
            AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
            // The listing keeps these values in the RequestContext fields the blob-list parser
            // fills (BlobClient.ListParsing): Cache-Control in Referrer, Content-Disposition in Charset,
            // Content-Encoding in Accept, Content-Language in Cookie, Content-MD5 in Token and
            // Content-Type in Session. Empty values are not sent.
            AddHeaderIfNotEmpty("x-ms-blob-cache-control", info.GetReferrer());
            AddHeaderIfNotEmpty("x-ms-blob-content-disposition", info.GetCharset());
            AddHeaderIfNotEmpty("x-ms-blob-content-encoding", info.GetAccept());
            AddHeaderIfNotEmpty("x-ms-blob-content-language", info.GetCookie());
            AddHeaderIfNotEmpty("x-ms-blob-content-md5", info.GetToken());
            AddHeaderIfNotEmpty("x-ms-blob-content-type", info.GetSession());
            await SendFileAsync(url.GetText(), 5, "");
        }

        /// <summary>
        /// Replaces the metadata of the blob, or of the container when blob is empty, with the
        /// entries of the Metadata collection.
        /// </summary>
        public async Task UpdateMetadata(string blob)
        {
            EnsureContainerSet();
            TextBuilder3 url = new TextBuilder3();
            BuildBlobUrl(containerName.GetText(), blob, url);
            if (GetCharCount(blob) == 0)
                AddCustomHeader("restype", "container");
            AddCustomHeader("comp", "metadata");
            AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
            AddMetadataHeaders(metadata);
            await SendFileAsync(url.GetText(), 5, "");
        }

        /// <summary>
        /// Resizes a page blob and/or changes its sequence number. newSize -1 leaves the size as it
        /// is; sequenceNumAction 0 leaves the sequence number, 1 increments it, 2 sets it to
        /// newSequenceNum and 3 sets it to the larger of the two.
        /// </summary>
        public async Task UpdatePageBlob(string pageBlob, long newSize, int sequenceNumAction, long newSequenceNum)
        {
            EnsureContainerSet();
            ValidateValue(pageBlob, "PageBlob must be specified when calling this method.", true);
            if (newSize != -1L && (newSize < 0L || newSize % 512L != 0L))
                throw new CodecException(202, "NewSize must be -1, or a value that is greater than or equal to 0 and a multiple of 512.");
            if (sequenceNumAction < 0 || sequenceNumAction > 3)
                throw new CodecException(202, "SequenceNumAction must be 0, 1, 2, or 3.");
            // Actions 2 and 3 carry an explicit sequence number, which must be non-negative.
            if (sequenceNumAction >= 2 && newSequenceNum < 0L)
                throw new CodecException(202, "When SequenceNumAction is 2 or 3, NewSequenceNum must be a value in the range 0 to 2^63 - 1.");
            TextBuilder3 url = new TextBuilder3();
            BuildBlobUrl(containerName.GetText(), pageBlob, url);
            AddCustomHeader("comp", "properties");
            AddHeaderIfNotEmpty("x-ms-lease-id", leaseId.GetText());
            AddHeaderIfNotEmpty("If-Match", ifMatch.GetText());
            if (newSize != -1L)
                AddLongHeader("x-ms-blob-content-length", newSize);
            if (sequenceNumAction != 0)
            {
                TextBuilder3 action = new TextBuilder3();
                FormatSequenceNumberAction(sequenceNumAction, action);
                AddHeader2("x-ms-sequence-number-action", action.GetText());
                if (sequenceNumAction >= 2)
                    AddLongHeader("x-ms-blob-sequence-number", newSequenceNum);
            }
            await SendFileAsync(url.GetText(), 5, "");
        }

        /// <summary>
        /// The Blobs entry with this exact (ordinal) name that is not a snapshot, or null.
        /// </summary>
        private RequestContext FindListedBlob(string blob)
        {
            for (int i = 0; i < blobs.Count; i++)
            {
                RequestContext info = (RequestContext)blobs[i];
                if (GetCharCount(info.GetFragment()) == 0 && ((CryptoProviderBase)this).CompareOrdinal(blob, info.GetQuery()) == 0)
                    return info;
            }
            return null;
        }
    }
}
