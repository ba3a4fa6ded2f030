/*
 * Builds and sends the listing requests for file names, unfinished large files, file versions and
 * parts, and parses the authorization and key-list responses. Paging cursors persist between calls
 * in fileMarkerBuffer, idempotencyKeyBuffer and the caller's partCursor. lastPartNumber records
 * which list kind ran last, so a stored cursor is sent only when the same kind is listed again.
 * Each response is read back from JSON paths into those buffers, into options, or into appKeyList
 * along with a fired event.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {

  internal partial class B2Client : XmlQueryRunner, IApiEvents, IProgressEvents, ISslEvents {

    /// <summary>
    /// Lists one page of the kind chosen by listKind (0 names, 1 unfinished large files, 2
    /// versions), then stores the next-page cursor for the following call.
    /// </summary>
    private async Task ListFilesAsync(int listKind, string bucketId) {
      TextBuilder3 request = new TextBuilder3();
      // A cursor is sent only if the previous call used the same kind and its buffer is non-empty.
      // For example, after a kind 0 call leaves fileMarkerBuffer holding "a.txt", a kind 1 call
      // gets false and sends no startFileId.
      bool hasStartName = lastPartNumber == listKind && (listKind == 2 ? idempotencyKeyBuffer.CharCount() > 0 : fileMarkerBuffer.CharCount() > 0);
      // If no prefix has been set, prefixBuffer takes the value from options.GetAllowedBucketId().
      if (GetCharCount(options.GetAllowedBucketId()) > 0 && prefixBuffer.CharCount() == 0) {
        prefixBuffer.SetTo(options.GetAllowedBucketId());
      }

      AddCustomHeader("bucketId", bucketId);
      // Kind 1 sends the prefix under "namePrefix"; kinds 0 and 2 use "prefix".
      AddHeader(listKind == 1 ? "namePrefix" : "prefix", prefixBuffer.AsString());
      switch (listKind) {
        case 0:
          BuildRequestPath("b2_list_file_names", request);
          AddHeader("delimiter", delimiterBuffer.AsString());
          // A maxResults of -1 leaves maxFileCount out of the request.
          AddIntHeaderIf(maxResults != -1, "maxFileCount", maxResults);
          if (hasStartName) {
            AddCustomHeader("startFileName", fileMarkerBuffer.AsString());
          }
          break;

        case 1:
          BuildRequestPath("b2_list_unfinished_large_files", request);
          if (hasStartName) {
            AddCustomHeader("startFileId", fileMarkerBuffer.AsString());
          }
          break;

        case 2:
          BuildRequestPath("b2_list_file_versions", request);
          AddHeader("delimiter", delimiterBuffer.AsString());
          AddIntHeaderIf(maxResults != -1, "maxFileCount", maxResults);
          if (hasStartName) {
            StringList startValues = new StringList();
            // The version cursor holds a name and an optional id joined by "<#[|]#>". For example,
            // "x.jpg<#[|]#>id7" sends startFileName x.jpg and startFileId id7. With one part, only
            // the name is sent.
            ReadHeaderValues(idempotencyKeyBuffer.AsString(), "<#[|]#>", startValues);
            AddCustomHeader("startFileName", startValues.ItemAt(0));
            AddHeaderIf(startValues.Size() == 2, "startFileId", startValues.ItemAt(1));
          }
          break;
      }

      await SendFileAsync(request.AsString(), 1, "");
      // Earlier results are kept only when AccumulatePages is set and this call continues the same
      // kind. Any other case starts the list fresh. lastPartNumber still holds the previous kind
      // here.
      if (!(AccumulatePages && lastPartNumber == listKind) || !hasStartName) {
        customFieldList.Clear();
      }

      await ReadFileListAsync();
      switch (listKind) {
        case 0:
          // With no nextFileName in the response, the cursor is emptied, so the next call starts
          // from the beginning.
          if (!await ReadChildAsync("/json/nextFileName", true, fileMarkerBuffer)) {
            fileMarkerBuffer.Reset();
          }
          break;

        case 1:
          if (!await ReadChildAsync("/json/nextFileId", true, fileMarkerBuffer)) {
            fileMarkerBuffer.Reset();
          }
          break;

        case 2:
          // Rebuilds the version cursor in the joined form read back at the split above.
          if (await ReadChildAsync("/json/nextFileName", true, idempotencyKeyBuffer)) {
            if (await PatchAsync("/json/nextFileId") && !GetStatusKind()) {
              idempotencyKeyBuffer.Add("<#[|]#>");
              idempotencyKeyBuffer.Add(GetEncryptionKey());
            }
          } else {
            idempotencyKeyBuffer.Reset();
          }
          break;
      }

      // Updated last, so the checks above compare against the previous call's kind.
      lastPartNumber = listKind;
    }

    /// <summary>
    /// Pages through every version under prefix, 10000 per request, and appends the fileId of each
    /// entry whose fileName equals prefix exactly under ordinal comparison.
    /// </summary>
    private async Task CollectFileIdsAsync(string bucketId, string prefix, StringList fileIds) {
      TextBuilder3 request = new TextBuilder3();
      TextBuilder3 nextName = new TextBuilder3();
      TextBuilder3 nextId = new TextBuilder3();
      // The path is built once, and the fields are added again on each pass.
      BuildRequestPath("b2_list_file_versions", request);
      do {
        AddCustomHeader("bucketId", bucketId);
        AddCustomIntHeader("maxFileCount", 10000);
        AddCustomHeader("prefix", prefix);
        AddHeader("startFileName", nextName.AsString());
        AddHeader("startFileId", nextId.AsString());
        await SendFileAsync(request.AsString(), 1, "");
        ReadTextAsync("/json/files");
        int count = GetLocalPath();
        // Entries are addressed from index 1 to count inclusive.
        for (int index = 1; index <= count; index++) {
          AppendIndexed("/json/files", index, "/fileName");
          if (CompareOrdinal(prefix, GetEncryptionKey()) == 0) {
            AppendIndexed("/json/files", index, "/fileId");
            fileIds.Append(GetEncryptionKey());
          }
        }

        if (!await ReadChildAsync("/json/nextFileName", true, nextName)) {
          nextName.Reset();
        }

        if (!await ReadChildAsync("/json/nextFileId", true, nextId)) {
          nextId.Reset();
        }
      } while (nextName.CharCount() > 0 || nextId.CharCount() > 0);
    }

    /// <summary>
    /// Fetches one page of parts for fileId, starting at the number held in partCursor, then leaves
    /// the next part number in partCursor.
    /// </summary>
    private async Task ListPartsAsync(string fileId, int maxPartCount, bool isFinal, ObjectList2 parts, TextBuilder3 partCursor) {
      TextBuilder3 request = new TextBuilder3();
      BuildRequestPath("b2_list_parts", request);
      AddCustomHeader("fileId", fileId);
      AddIntHeaderIf(partCursor.CharCount() > 0, "startPartNumber", partCursor.ParseInt());
      AddIntHeaderIf(maxPartCount != -1, "maxPartCount", maxPartCount);
      await SendFileAsync(request.AsString(), 1, "");
      // The list is cleared on a first page (empty cursor) or on a final page when AccumulatePages
      // is off.
      if ((isFinal && !AccumulatePages) || partCursor.CharCount() == 0) {
        parts.Clear();
      }

      await ReadPartListAsync(isFinal, parts);
      if (!await ReadChildAsync("/json/nextPartNumber", true, partCursor)) {
        partCursor.Reset();
      }
    }

    /// <summary>
    /// Reads the authorization response into the API and download buffers and into options. It
    /// throws before any options change if either URL is missing.
    /// </summary>
    private async Task ParseAuthorizationAsync() {
      bool missingInfo = !await ReadIntoAsync("/json/apiUrl", apiRootBuffer);
      if (!missingInfo) {
        missingInfo = !await ReadIntoAsync("/json/downloadUrl", fileNameBuffer);
      }

      if (missingInfo) {
        throw new CodecException(600, "The server's response did not include the required information.");
      }

      if (await PatchAsync("/json/accountId")) {
        options.SetAccountId(GetEncryptionKey());
      }

      if (await PatchAsync("/json/allowed/bucketId") && !GetStatusKind()) {
        options.SetAllowedBucketId(GetEncryptionKey());
      }

      if (await PatchAsync("/json/allowed/bucketName") && !GetStatusKind()) {
        options.SetAllowedBucketName(GetEncryptionKey());
      }

      if (await PatchAsync("/json/allowed/namePrefix") && !GetStatusKind()) {
        options.SetAllowedPrefix(GetEncryptionKey());
      }

      if (await PatchAsync("/json/authorizationToken")) {
        options.SetAuthorizationToken(GetEncryptionKey());
        // The token is also copied into lastErrorBuffer.
        lastErrorBuffer.SetTo(GetEncryptionKey());
      }

      if (await PatchAsync("/json/allowed/capabilities")) {
        StringList capabilities = new StringList();
        FillList(capabilities);
        // Capabilities are stored as one comma-joined string.
        JoinValues(capabilities, ",", ContentBuffer);
        options.SetCapabilities(ContentBuffer.AsString());
      }

      if (await PatchAsync("/json/absoluteMinimumPartSize")) {
        options.SetMinimumPartSize(GetEncryptionIV());
      }

      if (await PatchAsync("/json/recommendedPartSize")) {
        long partSize = GetEncryptionIV();
        options.SetRecommendedPartSize(partSize);
        // Fragment settings follow the recommended size only when unset (-1) or marked pending.
        // For example, 3000000000 clamps FragmentSize to int.MaxValue and sets simpleUploadLimit
        // to 6000000000.
        if (FragmentSize == -1 || hasPendingChanges) {
          FragmentSize = partSize > 2147483647L ? int.MaxValue : (int)partSize;
          simpleUploadLimit = 2L * partSize;
          hasPendingChanges = false;
        }
      }
    }

    /// <summary>
    /// Builds a KeyRecord for each entry in /json/keys, adds it to appKeyList, and fires one event
    /// per key.
    /// </summary>
    private async Task ParseKeysAsync() {
      StringList capabilities = new StringList();
      ReadTextAsync("/json/keys");
      TextBuilder3 keyPath = new TextBuilder3();
      int keyCount = GetLocalPath();
      for (int keyIndex = 1; keyIndex <= keyCount; keyIndex++) {
        AppendIndex("/json/keys", keyIndex);
        keyPath.SetTo(GetPostData());
        // Fields missing from an entry leave the record's defaults in place.
        KeyRecord key = new KeyRecord();
        if (await ExistsPathAsync(keyPath.AsString(), "/bucketId")) {
          key.SetBucketId(GetEncryptionKey());
        }

        if (await ExistsPathAsync(keyPath.AsString(), "/namePrefix")) {
          key.SetNamePrefix(GetEncryptionKey());
        }

        if (await ExistsPathAsync(keyPath.AsString(), "/capabilities")) {
          FillList(capabilities);
          JoinValues(capabilities, ",", ContentBuffer);
          key.SetCapabilities(ContentBuffer.AsString());
        }

        if (await ExistsPathAsync(keyPath.AsString(), "/expirationTimestamp")) {
          key.SetExpirationTimestamp(GetEncryptionIV());
        }

        if (await ExistsPathAsync(keyPath.AsString(), "/applicationKeyId")) {
          key.SetKeyId(GetEncryptionKey());
        }

        if (await ExistsPathAsync(keyPath.AsString(), "/keyName")) {
          key.SetKeyName(GetEncryptionKey());
        }

        appKeyList.Add(key);
        FireAppKeyList(key.GetKeyId(), key.GetKeyName(), key.GetCapabilities(), key.GetBucketId(), key.GetNamePrefix(), key.GetExpirationTimestamp());
      }
    }
  }

}
