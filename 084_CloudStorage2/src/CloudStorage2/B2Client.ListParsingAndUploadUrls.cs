/*
 * Turns JSON list responses into bucket, file and part records, fetches upload URLs, and drives a
 * multi-part large-file upload. Each list parser reads one array with ReadTextAsync and takes its
 * element count from GetLocalPath. It then builds each indexed element path with AppendIndex and
 * GetPostData, and fills one record per element, reading a field only when ExistsPathAsync finds
 * it. Records go into bucketList, customFieldList or a caller's list, and an event is fired for
 * each one. UploadLargeFileAsync keeps the resume token, resumePartCount, StartByte and the
 * part-URL buffers across calls until the upload completes.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
  internal partial class B2Client : XmlQueryRunner, IApiEvents, IProgressEvents, ISslEvents {

    private async Task ParseBucketListAsync(bool readBucketInfo, bool useFileFilter) {
      ((XmlQueryRunner)this).ReadTextAsync("/json/buckets");
      // The indexed element path is copied here because GetPostData is called again later in the
      // loop and its value is replaced.
      TextBuilder3 path = new TextBuilder3();
      int count = GetLocalPath();
      // Indexes start at 1 and run up to the count, so an empty array (count 0) adds no records
      // and fires no events.
      for (int index = 1; index <= count; index++) {
        AppendIndex("/json/buckets", index);
        path.SetText(GetPostData());
        BucketEntry bucket = new BucketEntry();
        // Each field is optional: a missing field leaves the record's default, and the value is
        // taken from GetEncryptionKey or GetEncryptionIV only after a successful check.
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/bucketId")) {
          bucket.SetBucketId(((XmlQueryRunner)this).GetEncryptionKey());
        }
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/bucketType")) {
          bucket.SetBucketType(((XmlQueryRunner)this).GetEncryptionKey());
        }
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/bucketName")) {
          bucket.SetBucketName(((XmlQueryRunner)this).GetEncryptionKey());
        }
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/revision")) {
          bucket.SetRevision(GetEncryptionIV());
        }
        // The bucket is added and its event fired before any metadata is read, so listeners see
        // the bucket even when it has bucketInfo.
        bucketList.Add(bucket);
        FireBucketList(bucket.GetBucketId(), bucket.GetBucketName(), bucket.GetBucketType(), bucket.GetRevision());
        bool hasBucketInfo = readBucketInfo && await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/bucketInfo");
        // GetLocalPath is read again after the bucketInfo check, so metadata is filled only when
        // it then reports a positive value.
        if (hasBucketInfo && GetLocalPath() > 0) {
          path.SetText(GetPostData());
          // The metadata list is passed only when useFileFilter is set. Otherwise null is
          // passed.
          FillMetadataList(path.GetText(), bucket.GetBucketId(), "", useFileFilter ? metadataList : null);
        }
      }
    }

    private async Task ParseFileListAsync() {
      ((XmlQueryRunner)this).ReadTextAsync("/json/files");
      TextBuilder3 path = new TextBuilder3();
      int count = GetLocalPath();
      for (int index = 1; index <= count; index++) {
        AppendIndex("/json/files", index);
        path.SetText(GetPostData());
        FileInfo file = new FileInfo();
        await ReadFileInfoAsync(path.GetText(), file);
        customFieldList.Add(file);
        FireFileList(file.GetFileId(), file.GetFileName(), file.GetBucketId(), file.GetContentType(), file.GetContentLength(), file.GetContentSha1(), file.GetContentMd5(), file.GetUploadTimestamp(), file.GetAction());
        // File metadata is read only when isInitialized is set, and no metadata list is passed
        // here.
        bool hasFileInfo = isInitialized && await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/fileInfo");
        if (hasFileInfo && GetLocalPath() > 0) {
          path.SetText(GetPostData());
          FillMetadataList(path.GetText(), file.GetBucketId(), file.GetFileId(), null);
        }
      }
    }

    private async Task ReadFileInfoAsync(string path, FileInfo file) {
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/bucketId")) {
        file.SetBucketId(((XmlQueryRunner)this).GetEncryptionKey());
      }
      // Fields guarded by GetStatusKind are skipped whenever it returns true, while bucketId,
      // uploadTimestamp, action, fileName and contentLength are read regardless.
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/contentType") && !GetStatusKind()) {
        file.SetContentType(((XmlQueryRunner)this).GetEncryptionKey());
      }
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/uploadTimestamp")) {
        file.SetUploadTimestamp(GetEncryptionIV());
      }
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/fileId") && !GetStatusKind()) {
        file.SetFileId(((XmlQueryRunner)this).GetEncryptionKey());
      }
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/action")) {
        file.SetAction(((XmlQueryRunner)this).GetEncryptionKey());
      }
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/contentMd5") && !GetStatusKind()) {
        file.SetContentMd5(((XmlQueryRunner)this).GetEncryptionKey());
      }
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/fileInfo/src_last_modified_millis") && !GetStatusKind()) {
        file.SetSourceModified(GetEncryptionIV());
      }
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/fileName")) {
        file.SetFileName(((XmlQueryRunner)this).GetEncryptionKey());
      }
      // A contentSha1 of exactly "none" is not stored, so the file keeps its default hash.
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/contentSha1") && !GetStatusKind() && CompareText("none", ((XmlQueryRunner)this).GetEncryptionKey()) != 0) {
        file.SetContentSha1(((XmlQueryRunner)this).GetEncryptionKey());
      }
      if (await ((XmlQueryRunner)this).ExistsPathAsync(path, "/contentLength")) {
        file.SetContentLength(GetEncryptionIV());
      }
    }

    /// <summary>
    /// Unlike the other parsers, this one writes parts into the caller's list and fires events only
    /// when raiseEvents is set.
    /// </summary>
    private async Task ReadPartListAsync(bool raiseEvents, ObjectList2 parts) {
      ((XmlQueryRunner)this).ReadTextAsync("/json/parts");
      TextBuilder3 path = new TextBuilder3();
      int count = GetLocalPath();
      for (int index = 1; index <= count; index++) {
        AppendIndex("/json/parts", index);
        path.SetText(GetPostData());
        PartRecord part = new PartRecord();
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/uploadTimestamp")) {
          part.SetUploadTimestamp(GetEncryptionIV());
        }
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/contentMd5") && !GetStatusKind()) {
          part.SetContentMd5(((XmlQueryRunner)this).GetEncryptionKey());
        }
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/partNumber")) {
          // The part number is read through GetProgressStep, while timestamps and lengths use
          // GetEncryptionIV.
          part.SetPartNumber(GetProgressStep());
        }
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/contentSha1")) {
          part.SetContentSha1(((XmlQueryRunner)this).GetEncryptionKey());
        }
        if (await ((XmlQueryRunner)this).ExistsPathAsync(path.GetText(), "/contentLength")) {
          part.SetContentLength(GetEncryptionIV());
        }
        parts.Add(part);
        if (raiseEvents) {
          FirePartList(part.GetContentSha1(), part.GetPartNumber(), part.GetContentLength(), part.GetContentMd5(), part.GetUploadTimestamp());
        }
      }
    }

    private async Task GetUploadUrlAsync(string id, bool isPartUpload, TextBuilder3 uploadUrl, TextBuilder3 authorizationToken) {
      // The uploadUrl builder first holds the request path and is later overwritten with the
      // returned URL. For example, isPartUpload true sends b2_get_upload_part_url with a fileId
      // header instead of b2_get_upload_url with bucketId.
      BuildRequestPath(isPartUpload ? "b2_get_upload_part_url" : "b2_get_upload_url", uploadUrl);
      ((TransferEngine)this).AddCustomHeader(isPartUpload ? "fileId" : "bucketId", id);
      await SendFileAsync(uploadUrl.GetText(), 1, "");
      ((XmlQueryRunner)this).ReadTextAsync("/json/uploadUrl");
      uploadUrl.SetText(((XmlQueryRunner)this).GetEncryptionKey());
      ((XmlQueryRunner)this).ReadTextAsync("/json/authorizationToken");
      authorizationToken.SetText(((XmlQueryRunner)this).GetEncryptionKey());
    }

    private async Task<string> UploadLargeFileAsync(string bucketId, string fileName, long totalLength) {
      TextBuilder3 tempFile = new TextBuilder3();
      bool tempFileCreated = false;
      try {
        ((TransferEngine)this).LogTransfers = true;
        ClearTraceBuffers();
        // An empty resume token means a new upload: a large file is started and counting restarts
        // at part 1. Otherwise the stored token and part count are reused.
        if (!(resumeTokenBuffer.GetLength() > 0)) {
          resumeTokenBuffer.SetText(await StartLargeFileAsync(bucketId, fileName));
          resumePartCount = 1;
        }
        // When StartByte has reached totalLength, nothing is sent and the upload goes straight to
        // completion. For example, with totalLength 0 and StartByte 0, no parts are sent.
        if (StartByte < totalLength) {
          // The data is first written to a temp file when there is length or a stream and
          // HasEncryption is true. The temp file's length then replaces totalLength for the
          // fragment sends.
          if ((totalLength > 0L || UploadStream != null) && HasEncryption()) {
            ReadTempFileName(tempFile);
            await TransferDataAsync(tempFile.GetText(), true, payloadBuffer, UploadStream);
            tempFileCreated = true;
            totalLength = GetFileLength(tempFile.GetText());
          }
          // A new part URL and token are fetched only when either buffer is empty, so a resumed
          // upload reuses the pair it stored earlier.
          if (partSha1Buffer.GetLength() == 0 || partHashBuffer.GetLength() == 0) {
            await GetUploadUrlAsync(resumeTokenBuffer.GetText(), true, partSha1Buffer, partHashBuffer);
          }
          await SendFragmentsAsync(totalLength, payloadBuffer, tempFile.GetText());
        }
        await CompleteMultipartUploadAsync(resumeTokenBuffer.GetText());
        ((TransferEngine)this).ContentBuffer.SetText(resumeTokenBuffer.GetText());
        // Resume state is cleared only after a successful completion. If any step throws, the
        // token, part count, StartByte and buffers survive for a later call.
        StartByte = 0L;
        resumePartCount = 0;
        partSha1Buffer.Clear();
        partHashBuffer.Clear();
        resumeTokenBuffer.Clear();
        return ((TransferEngine)this).ContentBuffer.GetText();
      } finally {
        ((TransferEngine)this).LogTransfers = false;
        // The temp file is deleted only if this call created it.
        if (tempFileCreated) DeleteFileQuietly(tempFile.GetText());
        ResetResponseState();
      }
    }
  }
}
