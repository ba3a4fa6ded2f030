/*
 * Builds and sends Google Drive v3 requests that download or export file content, list files, read
 * metadata and change a file's parents, and parses the JSON replies for file, change and
 * permission lists. Each request method builds a path under /drive/v3/files and sets query
 * parameters through AddCustomHeader, AddHeader and similar helpers on shared client state. It
 * then sends with SendDataAsync or SendFileAsync. Values such as eue, etp, ety, eto and StartByte
 * are read from client fields, so they must be set before the call. The list readers walk a JSON
 * array by 1-based index, store each item and raise an event for it.
 */
namespace CloudStorage2 {
  using System;
  using System.Windows.Forms;
  using System.Text;

  internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents
  {
    public async System.Threading.Tasks.Task DownloadMediaAsync(string fileId, long size) {
      TextBuilder3 pathBuilder = new TextBuilder3();
      TextBuilder3 rangeHeaders = new TextBuilder3();
      TextBuilder3 savedHeaders = new TextBuilder3();
      // The current extra headers are copied first so the finally block can put them back after a
      // Range header is appended.
      savedHeaders.SetTo(GetExtraHeaders());

      try {
        pathBuilder.SetTo("/drive/v3/files");
        pathBuilder.AppendCharacter('/');
        pathBuilder.AddUrlEncoded(fileId);
        AddCustomHeader("alt", "media");
        AddCustomHeader("supportsAllDrives", "true");
        PrepareResume(true);

        // A non-empty eue makes the request target /files/{id}/revisions/{eue} instead of the file
        // itself.
        if (eue.CharCount() > 0) {
          pathBuilder.Add("/revisions/");
          pathBuilder.AddUrlEncoded(eue.AsString());
        }

        // A resumed download asks only for the remaining bytes. For example, StartByte 1024
        // appends "Range: bytes=1024-\r\n" after the existing headers, adding a CRLF separator
        // first if they lack one.
        if (StartByte > 0L) {
          rangeHeaders.SetTo(GetExtraHeaders());
          if (rangeHeaders.CharCount() > 0 && !rangeHeaders.HasSuffix("\r\n")) {
            rangeHeaders.Add("\r\n");
          }
          rangeHeaders.Add("Range: bytes=");
          rangeHeaders.AppendLongValue(StartByte);
          rangeHeaders.Add("-\r\n");
          SetExtraHeaders(rangeHeaders.AsString());
        }

        BeginTransferAt(true, size);
        await SendDataAsync(pathBuilder.AsString(), 1, "", false);
      } finally {
        // Runs even when the request throws, so the Range header never stays in the headers.
        SetExtraHeaders(savedHeaders.AsString());
        // RestartTransfer runs on success and on failure, so no transfer state set up by
        // BeginTransferAt stays active for the next call.
        RestartTransfer();
      }

      // The received data is processed only after the headers are restored, and it is skipped when
      // the request throws.
      await ProcessDataAsync(etu, true);
    }

    public async System.Threading.Tasks.Task ListFilesAsync(bool usePageToken) {
      // Scope 2 needs a shared drive id because it is sent as driveId below. The check runs before
      // any header is added.
      if (etp == 2 && ety.CharCount() == 0) throw new CodecException(604, "SharedDrive must be set to a valid shared drive Id when ListResourcesScope is set to 2.");
      TextBuilder3 corpora = new TextBuilder3();

      AddCustomHeader("supportsAllDrives", "true");
      AppendScopeName(etp, corpora);
      AddCustomHeader("corpora", corpora.AsString());

      SelectFields("files(" + @"copyRequiresWriterPermission,createdTime,description,fullFileExtension,iconLink,id,md5Checksum,mimeType," +
        @"modifiedTime,name,originalFilename,owners(displayName,emailAddress),parents,driveId,resourceKey,size,starred,trashed," +
        @"viewedByMe,webViewLink),nextPageToken,incompleteSearch");

      // With usePageToken the token comes from eth, otherwise from bodyBuffer, so the two paging
      // paths keep separate cursors.
      this.AddHeader("pageToken", usePageToken ? eth.AsString() : bodyBuffer.AsString());
      // A pageSize of -1 means no pageSize parameter is sent.
      AddIntHeaderIf(etr != -1, "pageSize", etr);

      AddHeaderIf(etp >= 2 || includeItemsFromAllDrives, "includeItemsFromAllDrives", "true");
      AddHeaderIf(etp == 2, "driveId", ety.AsString());

      // eto 1 excludes folders and eto 2 lists only folders. Any other value sends no q filter.
      if (eto == 1) {
        SetHeader(CustomHeaders, "q", "mimeType != 'application/vnd.google-apps.folder'", true);
      } else if (eto == 2) {
        SetHeader(CustomHeaders, "q", "mimeType = 'application/vnd.google-apps.folder'", true);
      }

      await this.SendFileAsync("/drive/v3/files", 1, "");

      // The lists are reset before parsing unless AccumulatePages is set and a continuation token
      // was used, so pages can be appended across calls.
      if (usePageToken && (!AccumulatePages || eth.CharCount() == 0)) {
        etc.Clear();
      }
      else if (!AccumulatePages || bodyBuffer.CharCount() == 0) {
        ete.Clear();
      }

      await ReadFileListAsync(usePageToken);


      // An empty string is passed when the response has no nextPageToken.
      if (usePageToken) {
        bool hasNextToken = await PatchAsync("/json/nextPageToken");
        Q((hasNextToken) ? GetEncryptionKey() : "");
      }
      else {
        bool hasPageToken = await PatchAsync("/json/nextPageToken");
        o((hasPageToken) ? GetEncryptionKey() : "");
      }

      bool isIncomplete = await PatchAsync("/json/incompleteSearch");
      // searchIncomplete is false unless incompleteSearch is present in the response.
      searchIncomplete = (isIncomplete) ? IsTrue() : false;
    }

    /// <summary>
    /// Sends two requests to the export endpoint. The first uses mode 3 with isClosed set, and its
    /// Content-Length response header sizes the transfer for the second request in mode 1.
    /// </summary>
    public async System.Threading.Tasks.Task ExportFileAsync(string fileId, string mimeType) {
      ValidateOverwrite();
      TextBuilder3 pathBuilder = new TextBuilder3();

      try {
        pathBuilder.SetTo("/drive/v3/files");

        pathBuilder.AppendCharacter('/');
        pathBuilder.AddUrlEncoded(fileId);

        pathBuilder.Add("/export");
        AddCustomHeader("mimeType", mimeType);
        AddCustomHeader("supportsAllDrives", "true");

        // Accept-Encoding identity is asked for because Content-Length is taken from the first
        // response as the transfer size.
        AddHeader2("Range", "bytes=0-");
        AddHeader2("Accept-Encoding", "identity");

        isClosed = true;

        await this.SendDataAsync(pathBuilder.AsString(), 3, "", false);

        isClosed = false;
        this.BeginTransferAt(false, ParseLong(FindHeaderValue("Content-Length")));

        await this.SendDataAsync(pathBuilder.AsString(), 1, "", false);
      } finally {
        // isClosed is cleared here as well, because SendDataAsync can throw while it is still
        // true.
        isClosed = false;
        RestartTransfer();
      }

      // When LocalFile.D() returns 0 and no InputStream is set, ReadRequestData is called on etu.
      if (LocalFile.D() == 0 && InputStream == null) ReadRequestData(this.etu);
    }

    /// <summary>
    /// Turns on LogTransfers with fresh trace buffers for a single metadata call. The finally block
    /// turns logging off even when the call throws.
    /// </summary>
    public async System.Threading.Tasks.Task GetFileMetadataLoggedAsync(string fileId, string fields, Document options) {
      try {
        LogTransfers = true;
        ClearTraceBuffers();
        await GetFileMetadataAsync(fileId, fields, options);
      } finally {
        LogTransfers = false;
      }
    }

    public async System.Threading.Tasks.Task GetFileMetadataAsync(string fileId, string fields, Document options) {
      TextBuilder3 pathBuilder = new TextBuilder3();
      pathBuilder.SetTo("/drive/v3/files");
      pathBuilder.AppendCharacter('/');
      pathBuilder.AddUrlEncoded(fileId);

      AddHeader("fields", fields);

      // A revision request goes to /revisions/{eue} without supportsAllDrives. A file request adds
      // that parameter instead.
      if (eue.CharCount() > 0) {
        pathBuilder.Add("/revisions/");
        pathBuilder.AddUrlEncoded(eue.AsString());
      }
      else {
        AddCustomHeader("supportsAllDrives", "true");
      }

      await SendFileAsync(pathBuilder.AsString(), 1, "");

      // The revision JSON is read with GetResourceAsync and the file JSON with
      // UpdateResourceAsync, each into the same options document.
      if (eue.CharCount() > 0) {
        await GetResourceAsync("/json", options);
      }
      else {
        await UpdateResourceAsync("/json", options);
      }
    }

    public async System.Threading.Tasks.Task UpdateParentsAsync(string fileId, string removeParents, string addParents) {
      TextBuilder3 removeBuilder = new TextBuilder3();
      TextBuilder3 addBuilder = new TextBuilder3();
      // Both comma-separated lists pass through ReadHeaderValue. If both come out empty, no
      // request is sent at all.
      ReadHeaderValue(removeParents, ",", removeBuilder);
      ReadHeaderValue(addParents, ",", addBuilder);
      
      if (removeBuilder.CharCount() > 0 || addBuilder.CharCount() > 0) {
        TextBuilder3 pathBuilder = new TextBuilder3();
        pathBuilder.SetTo("/drive/v3/files");

        pathBuilder.AppendCharacter('/');
        pathBuilder.AddUrlEncoded(fileId);
        AddCustomHeader("supportsAllDrives", "true");
        AddCustomHeader("fields", "id,parents");
        this.AddHeader("removeParents", removeBuilder.AsString());
        this.AddHeader("addParents"   , addBuilder.AsString());
        GetStartByte();

        // A non-empty eud adds a modifiedTime field to the Staging body, which is sent with the
        // mode 7 request.
        if (eud.CharCount() > 0) {
          await Staging.Nq();
          await WriteNamedValueAsync("modifiedTime", eud.AsString(), 2);
          await Staging.NA();
        }

        await this.SendFileAsync(pathBuilder.AsString(), 7, Staging.y());
      }
    }

    public async System.Threading.Tasks.Task ReadChangeListAsync() {
      TextBuilder3 pathBuilder = new TextBuilder3();
      pathBuilder.SetTo("/json/changes");
      this.ReadTextAsync(pathBuilder.AsString());

      // GetLocalPath supplies the number of array elements. Zero skips the loop.
      int count = GetLocalPath();
      for (int index = 0; index < count; index ++) {
        Checkpoint change = new Checkpoint();
        pathBuilder.SetTo("/json/changes");
        // JSON array elements are addressed from 1, so index 0 builds "/json/changes/[1]".
        pathBuilder.Add("/[");
        pathBuilder.AppendInteger(index + 1);
        pathBuilder.AppendCharacter(']');

        await ReadChangeAsync(pathBuilder.AsString(), change);
        etb.Add(change);

        // One event fires per change, after it is added to etb, so handlers see the list already
        // holding it.
        FireChangeList(change.Identifier(), change.Location(), change.IsVerified(), change.Reference(), change.Attempts());
      }
    }

    /// <summary>
    /// Each property is read only if it exists in the change JSON, so absent ones keep the
    /// Checkpoint's defaults. The value found by ExistsPathAsync is then read with IsTrue or
    /// GetEncryptionKey.
    /// </summary>
    public async System.Threading.Tasks.Task ReadChangeAsync(string changeJson, Checkpoint change) {
      if (await ExistsPathAsync(changeJson, "/removed")) {
        change.IsVerified(IsTrue());
      }

      if (await ExistsPathAsync(changeJson, "/fileId")) {
        change.Identifier(GetEncryptionKey());
      }

      if (await ExistsPathAsync(changeJson, "/driveId")) {
        change.Location(GetEncryptionKey());
      }

      if (await ExistsPathAsync(changeJson, "/time")) {
        change.Reference(GetEncryptionKey());
      }

      if (await ExistsPathAsync(changeJson, "/changeType")) {
        // changeType is stored as the number returned by ParseScopeKind, not as text.
        change.Attempts(ParseScopeKind(GetEncryptionKey()));
      }
    }

    public async System.Threading.Tasks.Task ReadPermissionListAsync() {
      TextBuilder3 pathBuilder = new TextBuilder3();
      pathBuilder.SetTo("/json/permissions");
      this.ReadTextAsync(pathBuilder.AsString());

      // Same pattern as ReadChangeListAsync: a count, then 1-based elements
      // "/json/permissions/[n]", each added to etd before its event fires.
      int count = GetLocalPath();
      for (int index = 0; index < count; index ++) {
        Ballot permission = new Ballot();
        pathBuilder.SetTo("/json/permissions");
        pathBuilder.Add("/[");
        pathBuilder.AppendInteger(index + 1);
        pathBuilder.AppendCharacter(']');

        await ReadPermissionAsync(pathBuilder.AsString(), permission);
        etd.Add(permission);

        FirePermissionList(permission.Region(), permission.Quota(), permission.Threshold(), permission.Voter(), permission.Candidate(), permission.IsSealed());
      }
    }
  }
}
