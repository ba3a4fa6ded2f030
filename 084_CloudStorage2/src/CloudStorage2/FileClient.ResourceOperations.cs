/*
 * Implements the client's resource operations: creating folders and shared links, reading, writing
 * and deleting metadata, deleting, downloading, listing and describing items. Most methods check
 * their identifier with ValidateParameter, build a URL in a TextBuilder3, send it through
 * SendFileAsync with a numeric mode and an optional body, and then read the result from state the
 * client keeps between calls, such as lastResponseBody, collaborations or metadataItems. Several
 * methods fall back to "d:0" when the identifier is empty.
 */
using System;
using System.Threading.Tasks;


namespace CloudStorage2 {
  internal partial class FileClient: XmlQueryRunner, IClientListener, IProgressEvents, ISslEvents {
    /// <summary>
    /// Builds the body as a nested JSON object, {"name": folderName, "parent": {"id": ...}}, in
    /// Staging and posts it to the folders endpoint. The two EndObjectAsync calls close the inner
    /// parent object and then the outer object, so they must stay paired with the two
    /// StartObjectAsync calls.
    /// </summary>
    public async Task<string> CreateFolderAsync(string folderName, string parentId) {
      string result;
      this.RequireValue(folderName, "FolderName must be specified when calling this method.");
      this.ValidateParameter("ParentId", parentId, false, true, true);
      this.GetStartByte();
      await this.Staging.StartObjectAsync();
      await this.WriteValueAsync("name", folderName);
      await this.Staging.WritePropertyNameAsync("parent");
      await this.Staging.StartObjectAsync();
      // An empty parentId becomes "d:0" before StripResourcePrefix runs, so the JSON always gets a
      // parent id.
      await this.WriteValueAsync("id", this.StripResourcePrefix(this.GetCharCount(parentId) > 0 ? parentId : "d:0"));
      await this.Staging.EndObjectAsync();
      await this.Staging.EndObjectAsync();
      await this.SendFileAsync("https://api.box.com/2.0/folders", 2, this.Staging.GetJson());
      result = await this.GetUploadSessionAsync(false);
      return result;
    }
    
    public async Task<string> CreateSharedLinkAsync(string resourceId) {
      string result;
      this.ValidateParameter("ResourceId", resourceId, true, true, true);
      // An empty resourceId falls back to "d:0". The link is then read from the response path
      // /json/shared_link/url.
      await this.ApplyFlagSettingAsync(this.GetCharCount(resourceId) > 0 ? resourceId : "d:0", false);
      this.ReadTextAsync("/json/shared_link/url");
      result = this.GetEncryptionKey();
      return result;
    }
    
    public async Task UpdateMetadataAsync(string resourceId, string scope, string schema) {
      this.ValidateParameter("ResourceId", resourceId, true, true, false);
      // An empty scope defaults to "global" and an empty schema to "properties".
      await this.SyncFolderAsync(resourceId, this.GetCharCount(scope) > 0 ? scope : "global", this.GetCharCount(schema) > 0 ? schema : "properties", false);
    }
    
    public async Task<string> GetEmbedLinkAsync(string fileId) {
      string result;
      this.ValidateParameter("FileId", fileId, true, false, false);
      TextBuilder3 url = new TextBuilder3();
      this.BuildResourceUrl("", fileId, url);
      // Limits the response to the expiring_embed_link field, and the URL is then read from
      // /json/expiring_embed_link/url.
      this.AddCustomHeader("fields", "expiring_embed_link");
      this.hasMore = true;
      await this.SendFileAsync(url.GetText(), 1, "");
      this.ReadTextAsync("/json/expiring_embed_link/url");
      result = base.GetPostData();
      return result;
    }
    
    public async Task DeleteMetadataAsync(string resourceId, string scope, string schema) {
      this.ValidateParameter("ResourceId", resourceId, true, true, false);
      TextBuilder3 url = new TextBuilder3();
      this.BuildResourceUrl("/metadata", resourceId, url);
      // Uses the same defaults as UpdateMetadataAsync. With both arguments empty,
      // "/global/properties" is appended after the "/metadata" path.
      url.AppendFormat("/%s/%s", new object[] { this.GetCharCount(scope) > 0 ? scope : "global", this.GetCharCount(schema) > 0 ? schema : "properties" });
      await this.SendFileAsync(url.GetText(), 6, "");
    }
    
    public async Task DeleteResourceAsync(string resourceId) {
      this.ValidateParameter("ResourceId", resourceId, true, true, false);
      ItemRecord item = new ItemRecord();
      TextBuilder3 url = new TextBuilder3();
      TextBuilder3 headers = new TextBuilder3();
      TextBuilder3 savedHeaders = new TextBuilder3();
      // Loads the item's record first, because its locked state and channel value decide how the
      // request is built.
      await this.RemoveCollaborationAsync(resourceId, item);
      this.BuildResourceUrl("", resourceId, url);
      // The extra header text is saved so the If-Match header
      // set below applies only to this delete.
      savedHeaders.SetText(this.GetExtraHeaders());
      try {
        // For a locked item, the request targets the item's "/trash" path instead of the item
        // itself.
        if (item.IsLocked()) {
          url.Append("/trash");
        }
        if (this.GetCharCount(item.GetChannel()) > 0) {
          // The item's channel value is sent as an If-Match header. When the value is empty, no
          // header is added.
          headers.SetFormat("If-Match: %s\r\n", new object[] { item.GetChannel() });
        }
        if (this.IsFolderId(resourceId)) {
          this.AddCustomHeader("recursive", "true");
        }
        this.SetExtraHeaders(headers.GetText());
        await this.SendFileAsync(url.GetText(), 6, "");
      } finally {
        // Runs even when the send throws, so the saved headers come back and the response state is
        // reset for the next call.
        this.SetExtraHeaders(savedHeaders.GetText());
        this.ResetResponseState();
      }
    }
    
    public async Task DownloadFileAsync(string fileId) {
      if (this.GetCharCount(fileId) == 0) throw new CodecException(604, "FileId must be specified when calling this method.");
      if (!this.IsFileId(fileId)) throw new CodecException(607, "The specified resource is a folder and cannot be downloaded.");
      TextBuilder3 path = new TextBuilder3();
      long size = -1L;
      bool useContent;
      // When downloadType is 0, the file content is fetched with a known size and a version
      // header. Any other value fetches a thumbnail, with the image format as the file extension
      // and min_height and min_width set from the thumbnail text.
      if (this.downloadType == 0) {
        size = await this.GetContentLengthAsync(fileId, this.lastErrorMessage.GetText());
        path.SetText("/content");
        this.AddHeader("version", this.lastErrorMessage.GetText());
        useContent = true;
      } else {
        TextBuilder3 thumbnail = new TextBuilder3();
        this.AppendImageFormat(this.thumbnailFormat, thumbnail);
        path.SetFormat("/thumbnail.%s", new object[] { thumbnail.GetText() });
        this.AppendThumbnailSize(this.thumbnailSize, thumbnail);
        this.AddCustomHeader("min_height", thumbnail.GetText());
        this.AddCustomHeader("min_width", thumbnail.GetText());
        this.lastResponseBody.Clear();
        useContent = false;
      }
      TextBuilder3 url = new TextBuilder3();
      this.BuildResourceUrl(path.GetText(), fileId, url);
      await this.UploadChunkAsync(url.GetText(), useContent, size);
      // Only when downloadType is 1, a non-empty Retry-After header raises error 700.
      if (this.downloadType == 1) {
        this.lastResponseBody.SetText(this.FindHeaderValue("Retry-After"));
        if (this.lastResponseBody.GetLength() > 0) throw new CodecException(700, "The thumbnail is not ready yet; retry the request later.");
      }
    }

    
    public async Task GetResourceInfoAsync(string resourceId) {
      this.ValidateParameter("ResourceId", resourceId, true, true, true);
      ItemRecord item = new ItemRecord();
      await this.ProcessCollaborationAsync(this.GetCharCount(resourceId) > 0 ? resourceId : "d:0", item);
      // The list is replaced with this single item before it is fired through FireResourceList.
      this.collaborations.Clear();
      this.collaborations.Add(item);
      this.FireResourceList(item.GetKeyword(), item.GetLanguage(), item.GetOrigin(), item.GetRevision(), item.GetAuthor(), item.GetRegion(), item.GetTimestamp(), item.GetUrl(), item.GetChannel(), item.GetLabel(), item.IsLocked(), item.GetCaption());
    }
    
    public async Task GetMetadataAsync(string resourceId, string scope, string schema) {
      this.ValidateParameter("ResourceId", resourceId, true, true, false);
      // Throws when exactly one of scope and schema is empty. For scope "a" and schema "", the
      // first clause is true. For scope "" and schema "b", the second clause is true. When both
      // are empty or both are set, the call continues.
      if (!(this.GetCharCount(scope) <= 0 || this.GetCharCount(schema) != 0) || this.GetCharCount(scope) == 0 && this.GetCharCount(schema) > 0) throw new CodecException(202, "Scope and Schema must be specified together or not at all when calling this method.");
      bool isDefaultScope = this.GetCharCount(scope) == 0;
      TextBuilder3 url = new TextBuilder3();
      this.BuildResourceUrl("/metadata", resourceId, url);
      if (!isDefaultScope) {
        url.AppendFormat("/%s/%s", new object[] { scope, schema });
      }
      await this.SendFileAsync(url.GetText(), 1, "");
      this.metadataItems.Clear();
      // With an explicit scope, the response holds one entry at /json. Without one,
      // LoadJsonEntries reads the list of entries.
      if (!isDefaultScope) {
        this.ParseEntry("/json");
        return;
      }
      this.LoadJsonEntries();
    }
    
    public async Task ListResourcesAsync(string resourceId) {
      // "trash" in any letter case skips validation and loads page mode 2 for "d:trash".
      if (this.CompareIgnoreCase("trash", resourceId) == 0) {
        await this.LoadPageAsync(2, "d:trash");
        return;
      }
      this.ValidateParameter("ResourceId", resourceId, false, true, true);
      await this.LoadPageAsync(0, this.GetCharCount(resourceId) > 0 ? resourceId : "d:0");
    }
    
    public async Task GetFileInfoAsync(string fileId) {
      this.ValidateParameter("FileId", fileId, true, false, false);
      // Page mode 3 is used for one file's info, while folder listings use mode 0.
      await this.LoadPageAsync(3, fileId);
    }
  }
}
