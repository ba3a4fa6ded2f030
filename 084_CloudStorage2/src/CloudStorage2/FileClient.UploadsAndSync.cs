/*
 * Builds and sends upload, metadata and ranged data requests for a file-storage client, staging
 * JSON bodies through the shared Staging writer before passing them to send methods.
 * SyncFolderAsync drives the metadata path: it selects items, serializes each through
 * SaveItemAsync and SaveItemsAsync, sends the staged text, then clears the sent items' match
 * modes. UploadChunkAsync temporarily rewrites the extra headers around one send and restores them
 * afterwards.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
  internal partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents {
    private async Task<string> UploadFileAsync(string fileName, string parentId) {
      // Validate the arguments
      RequireValue(fileName, "FileName must be specified when calling this method.");
      ValidateParameter("ParentId", parentId, false, true, true);

      ItemRecord resource = new ItemRecord();
      resource.SetLanguage(fileName);
      // A parent id with no characters falls back to the fixed "d:0" value, so the record always
      // gets a non-empty edition.
      resource.SetEdition(GetCharCount(parentId) > 0 ? parentId : "d:0");
      await SubmitResourceAsync(resource, false);
      string sessionUrl = await GetUploadSessionAsync(true);
      return sessionUrl;
    }

    private async Task SaveItemAsync(FilterCriteria item, bool globalProperties) {
      TextBuilder3 pointer = new TextBuilder3();
      await Staging.Nq();
      // The op string comes from the item's match mode; the path is then rebuilt from "/" plus the
      // escaped label so that it forms a JSON Pointer.
      AppendPatchOperation(item.GetMatchMode(), pointer);
      await WriteValueAsync("op", pointer.AsString());
      pointer.SetTo("/");
      pointer.Add(EscapeJsonPointer(item.GetLabelFilter()));
      await WriteValueAsync("path", pointer.AsString());
      // Modes 1, 2 and 6 carry a "value" member, modes 3 and 4 carry a "from" pointer built from
      // the path filter, and any other mode writes only op and path.
      switch (item.GetMatchMode()) {
        case 1:
        case 2:
        case 6:
          await Staging.WritePropertyNameAsync("value");
          await SaveItemsAsync(item, globalProperties);
          break;
        case 3:
        case 4:
          pointer.SetTo("/");
          pointer.Add(EscapeJsonPointer(item.GetPathFilter()));
          await WriteValueAsync("from", pointer.AsString());
          break;
      }
      await Staging.NA();
    }

    private async Task SaveItemsAsync(FilterCriteria item, bool globalProperties) {
      // With a result limit of 2 the note filter is split on commas and written as an array, so
      // "a,b" becomes two elements; the global properties template skips this and always uses
      // value type 2.
      if (!globalProperties && item.GetResultLimit() == 2) {
        StringList values = new StringList();
        ReadHeaderValues(item.GetNoteFilter(), ",", values);
        await WriteArrayAsync("", values, 2);
      } else {
        int valueType = (!globalProperties && item.GetResultLimit() == 1) ? 3 : 2;
        await Staging.o(item.GetNoteFilter(), valueType);
      }
    }

    private async Task CheckLimitAsync(TextBuilder3 nextMarker) {
      // The marker is cleared first, so an empty marker means there is no further page when any of
      // the three fields is missing or the sum reaches the end.
      nextMarker.Reset();
      bool found = await MoveToAsync("/json/total_count");
      if (found) {
        found = await MoveToAsync("/json/limit");
      }
      if (found) {
        found = await PatchAsync("/json/offset");
      }
      if (found) {
        int nextOffset = ((XmlQueryRunner)this).GetProgressStep();
        ReadTextAsync("/json/limit");
        nextOffset += ((XmlQueryRunner)this).GetProgressStep();
        ReadTextAsync("/json/total_count");
        // Example: with steps 0, 100 and 250 read in turn, the marker becomes 100; with 200, 100
        // and 250, the sum 300 is not below 250 and the marker stays empty.
        if (nextOffset > 0 && nextOffset < ((XmlQueryRunner)this).GetProgressStep()) nextMarker.AppendInteger(nextOffset);
      }
    }

    private async Task SyncFolderAsync(string resourceId, string scope, string template, bool usePatch) {
      TextBuilder3 url = new TextBuilder3();
      bool globalProperties = CompareOrdinal("global", scope) == 0 && CompareOrdinal("properties", template) == 0;
      BuildResourceUrl("/metadata", resourceId, url);
      url.AddFormatted("/%s/%s", new object[] { scope, template });
      CancelIfRequested();
      IntList sentItems = new IntList();
      if (usePatch) {
        await Staging.WriteOpenBracketAsync();
      } else {
        await Staging.Nq();
      }

      // In patch mode a non-empty request body is read as a comma-separated list of item indexes,
      // so only those items are sent; otherwise every metadata item is offered to FindItem.
      if (usePatch && requestBody.CharCount() > 0) {
        StringList indexes = new StringList();
        ReadHeaderValues(requestBody.AsString(), ",", indexes);
        for (int i = 0; i < indexes.Size(); i++) {
          int index = indexes.NumberAt(i);
          FilterCriteria item = FindItem(index, resourceId, scope, template, true);
          if (item == null) continue;
          await SaveItemAsync(item, globalProperties);
          // Indexes are recorded so that their match modes are reset only after the send returns
          // without throwing.
          sentItems.Add(index);
        }
      } else {
        for (int i = 0; i < metadataItems.Count; i++) {
          FilterCriteria item = FindItem(i, resourceId, scope, template, usePatch);
          if (item == null) continue;
          if (usePatch) {
            await SaveItemAsync(item, globalProperties);
          } else {
            await Staging.WritePropertyNameAsync(item.GetLabelFilter());
            await SaveItemsAsync(item, globalProperties);
          }
          sentItems.Add(i);
        }
      }

      if (usePatch) {
        await Staging.WriteCloseBracketAsync();
      } else {
        await Staging.NA();
      }
      // An empty patch array means no item produced an operation, so the request is refused before
      // anything is sent.
      if (CompareOrdinal("[]", Staging.y()) == 0) throw new CodecException(701, "No valid metadata item modification operations to send.");

      // The current content type is saved and restored in the finally block, so the patch content
      // type does not carry over into later requests.
      TextBuilder3 savedMethod = new TextBuilder3();
      savedMethod.SetTo(GetRequestContentType());
      try {
        if (usePatch) {
          SetRequestContentType("application/json-patch+json");
        }
        await SendFileAsync(url.AsString(), usePatch ? 5 : 2, Staging.y());
        // Resetting the match mode to 0 marks each sent item as no longer pending; a failed send
        // skips this loop and leaves the items marked.
        for (int i = 0; i < sentItems.GetCount(); i++) {
          ((FilterCriteria)metadataItems[sentItems.GetItem(i)]).SetMatchMode(0);
        }
      } finally {
        SetRequestContentType(savedMethod.AsString());
      }
    }

    private async Task UploadChunkAsync(string url, bool append, long offset) {
      TextBuilder3 headers = new TextBuilder3();
      TextBuilder3 savedHeaders = new TextBuilder3();
      try {
        PrepareResume(append);
        savedHeaders.SetTo(GetExtraHeaders());
        // A positive StartByte adds an open-ended Range header, for example 1024 gives "Range:
        // bytes=1024-", after making sure existing headers end with CRLF so the new line stays
        // separate.
        if (StartByte > 0) {
          headers.SetTo(GetExtraHeaders());
          if (headers.CharCount() > 0 && !headers.HasSuffix("\r\n")) {
            headers.Add("\r\n");
          }
          headers.Add("Range: bytes=");
          headers.AppendLongValue(StartByte);
          headers.Add("-\r\n");
          SetExtraHeaders(headers.AsString());
        }
        isLoading = true;
        BeginTransferAt(append, offset);
        await SendDataAsync(url, 1, "", false);
      } finally {
        // The original header text is restored even on failure; when StartByte is 0 it was never
        // changed and the restore writes the same value back.
        SetExtraHeaders(savedHeaders.AsString());
        RestartTransfer();
      }
      // This runs after the finally block, so the received data is processed only when the send
      // did not throw.
      await ProcessDataAsync(thumbnailData, append);
    }

    private async Task GetCollaborationAsync(string collaborationId, ItemRecord collaboration) {
      // A cached collaboration is copied into the caller's record; only a cache miss goes to
      // ProcessCollaborationAsync.
      ItemRecord cached = FindCollaboration(collaborationId);
      if (cached != null) {
        collaboration.CopyFrom(cached);
      } else {
        await ProcessCollaborationAsync(collaborationId, collaboration);
      }
    }
  }
}
