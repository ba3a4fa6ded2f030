/*
 * Reads a JSON resource description into an ItemRecord, extracts a resource id from a response,
 * and drives upload-session requests. ParseResourceAsync checks one path at a time with
 * ExistsPathAsync and copies the value that GetEncryptionKey then returns into a field of the
 * entry, so each read depends on the check just before it. ParseResourceIdAsync and
 * ListUploadedPartsAsync raise CodecException 600 when the JSON they expect is missing. The upload
 * methods set hasMore and the request content type before each send, and ListUploadedPartsAsync
 * needs sessionStatus to already hold the resume URL.
 */
using System;
using System.Windows.Forms;
using MM = System.Runtime.CompilerServices.MethodImplAttribute; 

namespace CloudStorage2 {
internal partial class FileClient : XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents
{
  /// <summary>
  /// Fills Entry from the JSON object at Label. The type sets Revision: 0 for any value starting
  /// with "file", including "file_version", and 1 for "folder". Any other type throws
  /// CodecException 600. Fields guarded by !GetStatusKind() are skipped when that flag is set, even
  /// if their path exists.
  /// </summary>
  public async System.Threading.Tasks.Task ParseResourceAsync(String Label, ItemRecord Entry) {
    TextBuilder3 Json = new TextBuilder3();
    this.AppendPath(Label, "/type");
    Json.SetTo(this.GetEncryptionKey());
    // Kept for the /id step, where a file_version resource stores its id in Url instead of
    // Keyword.
    bool FieldReady01 = Json.EqualsNoCase("file_version");
    if (FieldReady01 || Json.StartsWithIgnoreCase("file")) {
      Entry.SetRevision(0);
    }
    else if (Json.EqualsNoCase("folder")) {
      Entry.SetRevision(1);
    }
    else {
      throw new CodecException(600, "Couldn't parse resource; unsupported type.");
    }
    bool FieldReady02 = await this.ExistsPathAsync(Label, "/content_created_at");
    if (FieldReady02 && !GetStatusKind()) {
      Entry.SetTitle(this.GetEncryptionKey());
    }
    bool FieldReady03 = await this.ExistsPathAsync(Label, "/content_modified_at");
    if (FieldReady03 && !GetStatusKind()) {
      Entry.SetSubtitle(this.GetEncryptionKey());
    }
    bool FieldReady04 = await this.ExistsPathAsync(Label, "/created_by/login");
    if (FieldReady04) {
      Entry.SetSummary(this.GetEncryptionKey());
    }
    bool FieldReady05 = await this.ExistsPathAsync(Label, "/created_at");
    if (FieldReady05 && !GetStatusKind()) {
      Entry.SetAuthor(this.GetEncryptionKey());
    }
    bool FieldReady06 = await this.ExistsPathAsync(Label, "/description");
    if (FieldReady06) {
      Entry.SetOrigin(this.GetEncryptionKey());
    }
    bool FieldReady07 = await this.ExistsPathAsync(Label, "/etag");
    if (FieldReady07 && !GetStatusKind()) {
      Entry.SetChannel(this.GetEncryptionKey());
    }
    bool FieldReady08 = await this.ExistsPathAsync(Label, "/expires_at");
    if (FieldReady08 && !GetStatusKind()) {
      Entry.SetCategory(this.GetEncryptionKey());
    }
    bool FieldReady09 = await this.ExistsPathAsync(Label, "/sha1");
    if (FieldReady09) {
      Entry.SetLabel(this.GetEncryptionKey());
    }
    bool FieldReady10 = await this.ExistsPathAsync(Label, "/id");
    if (FieldReady10) {
      // For other types the id goes through BuildPrefixedId, which gets true only for files
      // (Revision 0).
      if (FieldReady01) {
        Entry.SetUrl(this.GetEncryptionKey());
      }
      else {
        Entry.SetKeyword(BuildPrefixedId(this.GetEncryptionKey(), Entry.GetRevision() == 0));
      }
    }
    bool FieldReady11 = await this.ExistsPathAsync(Label, "/modified_by/login");
    if (FieldReady11) {
      Entry.SetComment(this.GetEncryptionKey());
    }
    bool FieldReady12 = await this.ExistsPathAsync(Label, "/modified_at");
    if (FieldReady12) {
      Entry.SetRegion(this.GetEncryptionKey());
    }
    bool FieldReady13 = await this.ExistsPathAsync(Label, "/name");
    if (FieldReady13) {
      Entry.SetLanguage(this.GetEncryptionKey());
    }
    bool FieldReady14 = await this.ExistsPathAsync(Label, "/owned_by/login");
    if (FieldReady14) {
      Entry.SetFormat(this.GetEncryptionKey());
    }
    bool FieldReady15 = await this.ExistsPathAsync(Label, "/parent/id");
    if (FieldReady15) {
      // Parent ids are always built with false, whatever the entry's own type.
      Entry.SetEdition(BuildPrefixedId(this.GetEncryptionKey(), false));
    }
    bool FieldReady16 = await this.ExistsPathAsync(Label, "/purged_at");
    if (FieldReady16 && !GetStatusKind()) {
      Entry.SetSource(this.GetEncryptionKey());
    }
    bool FieldReady17 = await this.ExistsPathAsync(Label, "/shared_link");
    // The nested link fields are read only when the shared_link object exists and GetStatusKind()
    // is false; otherwise none of them are set.
    if (FieldReady17 && !GetStatusKind()) {
      bool FieldReady18 = await this.ExistsPathAsync(Label, "/shared_link/url");
      if (FieldReady18) {
        Entry.SetCaption(this.GetEncryptionKey());
      }
      bool FieldReady19 = await this.ExistsPathAsync(Label, "/shared_link/effective_access");
      if (FieldReady19) {
        Entry.SetPriority(GetSharingType(this.GetEncryptionKey()));
      }
      bool CanDownload = await this.ExistsPathAsync(Label, "/shared_link/permissions/can_download");
      if (CanDownload) {
        Entry.SetEnabled(IsTrue());
      }
      bool FieldReady21 = await this.ExistsPathAsync(Label, "/shared_link/download_url");
      if (FieldReady21 && !GetStatusKind()) {
        Entry.SetFooter(this.GetEncryptionKey());
      }
      bool FieldReady22 = await this.ExistsPathAsync(Label, "/shared_link/unshared_at");
      if (FieldReady22 && !GetStatusKind()) {
        Entry.SetBanner(this.GetEncryptionKey());
      }
      bool FieldReady23 = await this.ExistsPathAsync(Label, "/shared_link/is_password_enabled");
      if (FieldReady23) {
        Entry.SetHidden(IsTrue());
      }
    }
    bool FieldReady24 = await this.ExistsPathAsync(Label, "/size");
    if (FieldReady24) {
      Entry.SetTimestamp(GetEncryptionIV());
    }
    bool FieldReady25 = await this.ExistsPathAsync(Label, "/sync_state");
    if (FieldReady25) {
      Entry.SetSequence(GetSyncState(this.GetEncryptionKey()));
    }
    bool FieldReady26 = await this.ExistsPathAsync(Label, "/tags");
    if (FieldReady26) {
      // Tag values are joined with commas, so tags a and b give "a,b". Json is reused here as the
      // output buffer.
      StringList TagBuffer = new StringList();
      FillList(TagBuffer);
      JoinValues(TagBuffer, ",", Json);
      Entry.SetTheme(Json.AsString());
    }
    bool FieldReady27 = await this.ExistsPathAsync(Label, "/item_status");
    if (FieldReady27) {
      // Locked is true for any status other than exactly "active" by ordinal comparison, so
      // "trashed" gives true.
      Entry.SetLocked(CompareOrdinal("active", GetEncryptionKey()) != 0);
    }
    bool FieldReady28 = await this.ExistsPathAsync(Label, "/trashed_at");
    if (FieldReady28 && !GetStatusKind()) {
      Entry.SetLicense(this.GetEncryptionKey());
    }
    // Checked after /id so that a file_version id, when present, overwrites any Url set above.
    bool FieldReady29 = await this.ExistsPathAsync(Label, "/file_version/id");
    if (FieldReady29) {
      Entry.SetUrl(this.GetEncryptionKey());
    }
  }

  /// <summary>
  /// Tries the top-level /json/id first, then the id of entry [1] under /json/entries. AsFolder is
  /// passed straight to BuildPrefixedId. Throws CodecException 600 if neither path exists.
  /// </summary>
  public async System.Threading.Tasks.Task<string> ParseResourceIdAsync(bool AsFolder) {
    bool HasJsonId = await this.PatchAsync("/json/id");
    if (HasJsonId) {
      return this.BuildPrefixedId(this.GetEncryptionKey(), AsFolder);
    }
    bool HasEntryId = await this.ExistsPathAsync("/json/entries", "/[1]/id");
    if (HasEntryId) {
      return this.BuildPrefixedId(this.GetEncryptionKey(), AsFolder);
    }
    throw new CodecException(600, "Cannot parse resource Id from response.");
  }

  /// <summary>
  /// Sends Body as JSON to UploadUrl with send mode 2, then handles the reply through
  /// ParseUploadSession. hasMore is set before the send.
  /// </summary>
  private async System.Threading.Tasks.Task CommitUploadSessionAsync(string UploadUrl, string Body) {
    this.hasMore = true;
    this.SetRequestContentType("application/json");
    await this.SendFileAsync(UploadUrl, 2, Body);
    this.ParseUploadSession();
  }

  /// <summary>
  /// Collects every uploaded-part entry into PartsJson as one comma-separated list without the
  /// surrounding brackets. It requests the session URL plus "/parts" repeatedly until no entries
  /// remain.
  /// </summary>
  async System.Threading.Tasks.Task ListUploadedPartsAsync(TextBuilder3 PartsJson) {
    TextBuilder3 RequestJson = new TextBuilder3();
    this.RequireValue(this.sessionStatus.AsString(), "ResumeURL must be set before attempting to retrieve list of already uploaded fragments.");
    RequestJson.SetTo(this.sessionStatus.AsString());
    RequestJson.Add("/parts");
    this.SetRequestContentType("");
    // Cleared so that the result holds only the entries from this call.
    PartsJson.Reset();
    TextBuilder3 EntriesJson = new TextBuilder3();
    do {
      // Set again on every pass, before each send.
      this.hasMore = true;
      // The first request has no offset header. Later requests send whatever SendRequestAsync left
      // in EntriesJson.
      if (EntriesJson.CharCount() > 0) {
        this.AddCustomHeader("offset", EntriesJson.AsString());
      }
      await this.SendFileAsync(RequestJson.AsString(), 1, "");
      this.Current.SetXTextShown(true);
      bool Committed = await this.ReadIntoAsync("/json/entries", EntriesJson);
      if (!Committed) throw new CodecException(600, "Failed to commit resumable upload.");
      // Keeps only the text between the first '[' and the last ']', so "[{a},{b}]" becomes
      // "{a},{b}".
      EntriesJson.KeepRange(EntriesJson.IndexOfChar('[') + 1, EntriesJson.LastIndexOfChar(']'));
      EntriesJson.TrimWhiteSpace();
      // The comma goes in only between chunks, so the list never starts with a comma.
      if (PartsJson.CharCount() > 0) {
        PartsJson.AppendCharacter(',');
      }
      PartsJson.Add(EntriesJson.AsString());
      // The loop stops once EntriesJson is empty after this call.
      await this.SendRequestAsync(EntriesJson);
    } while (EntriesJson.CharCount() > 0);
  }

}
}
