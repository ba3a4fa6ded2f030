/*
 * Carries out Drive operations for the async client: refreshing the account token, adding a
 * permission, downloading or exporting a file, deleting a revision or shared drive, copying a
 * file, and creating a folder or shared drive. Each request method checks its arguments, builds a
 * path under /drive/v3 with URL-encoded ids, and calls SendFileAsync, passing 6 for deletes and 2
 * for creates and copies. Bodies are staged by GetStartByte, then Staging.Nq, the write calls and
 * Staging.NA, and finally passed as Staging.y(). Methods returning a string read /json/id after
 * sending and return GetEncryptionKey(). The fields euc, eud, eue, ete and includeFolderProperties
 * change what is sent.
 */
#pragma warning disable 1591
using System;

namespace CloudStorage2{
  internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents {
    public async virtual System.Threading.Tasks.Task ReloadAccountAsync() {
      // The token is obtained first so that GrantType() reflects the refreshed account before it
      // is stored as the pending value.
      await eug.ObtainTokenAsync2(true);
      SetPendingValue(eug.GrantType());
    }

    public async virtual System.Threading.Tasks.Task<string> CreatePermissionAsync(string driveId, int role, int permissionType, string email) {
      ValidateValue(driveId, "Must specify a shared drive Id when calling this method.", true);
      RequireValue(email, "Must specify an email when calling this method.");
      // Accepts roles 0 through 5 except 3, so role 3 or 6 throws code 202.
      if (!(role >= 0 && role <= 5) || role == 3)
        throw new CodecException(202, "Invalid role, must be 0, 1, 2, 4, or 5.");
      if (permissionType < 0 || permissionType > 1)
        throw new CodecException(202, "Invalid permission type, must be 0 or 1.");

      // The role, permission type and email are carried on a Ballot, which AddDrivePermissionAsync
      // sends for driveId.
      Ballot permission = new Ballot();
      permission.Quota(role);
      permission.Threshold(permissionType);
      permission.Voter(email);
      permission.Votes(1);

      await AddDrivePermissionAsync(driveId, permission);
      ReadTextAsync("/json/id");

      return ((XmlQueryRunner)this).GetEncryptionKey();
    }

    public async virtual System.Threading.Tasks.Task DownloadFileAsync(string fileId, string targetPath) {
      ValidateValue(fileId, "Must specify a resource Id when calling this method.", true);

      Document metadata = new Document();
      // Only mimeType and size are requested, and a Version() of 1 marks a folder, which is
      // rejected with code 607.
      await ReadMetadataAsync(fileId, "mimeType,size", metadata);
      if (metadata.Version() == 1)
        throw new CodecException(607, "The specified resource is a folder and cannot be downloaded.");

      TextBuilder3 filePath = new TextBuilder3();
      TextBuilder3 destinationPath = new TextBuilder3();

      filePath.SetTo(targetPath);
      // An empty targetPath falls back to the metadata body, and ResolveExportMimeType may fill
      // both builders from it.
      if (filePath.CharCount() == 0) {
        filePath.SetTo(metadata.Body());
        ResolveExportMimeType(filePath, destinationPath);
      }

      // A non-empty filePath leads to an export; otherwise the raw media is fetched using the size
      // read above.
      if (filePath.CharCount() > 0) {
        // LocalFile is renamed to the destination path only when both are set and the two differ
        // after LowerCase() is applied to each. An unchanged name raises no change event.
        if (LocalFile.D() > 0 && destinationPath.CharCount() > 0) {
          TextBuilder3 cachedPath = new TextBuilder3();
          TextBuilder3 cachedRelativePath = new TextBuilder3();
          cachedPath.SetTo(LocalFile.G());
          cachedRelativePath.SetFrom(destinationPath);
          cachedPath.LowerCase();
          cachedRelativePath.LowerCase();
          // The check is a case-insensitive suffix test, so a LocalFile of C:\Out\Report.PDF with
          // a destination of .pdf keeps its name.
          if (!cachedPath.HasSuffix(cachedRelativePath.AsString())) {
            LocalFile.K(destinationPath.AsString());
            OnLocalFileChanged(LocalFile);
          }
        }
        await ExportAsync(fileId, filePath.AsString());
      }
      else {
        await FetchMediaAsync(fileId, metadata.Size());
      }
    }
    
    public async virtual System.Threading.Tasks.Task DeleteRevisionAsync(string resourceId) {
      ValidateValue(resourceId, "Must specify a resource Id when calling this method.", true);

      TextBuilder3 path = new TextBuilder3();
      path.SetTo("/drive/v3/files");
      path.AppendCharacter('/');
      path.AddUrlEncoded(resourceId);
      ((TransferEngine)this).AddCustomHeader("supportsAllDrives", "true");
      // A non-empty eue targets a single revision, for example /drive/v3/files/abc/revisions/7;
      // otherwise the request goes to the file path itself.
      if (eue.CharCount() > 0) {
        path.Add("/revisions/");
        path.AddUrlEncoded(eue.AsString());
      }

      await SendFileAsync(path.AsString(), 6, "");
    }

    public async virtual System.Threading.Tasks.Task DeleteDriveAsync(string driveId) {
      ValidateValue(driveId, "Must specify a shared drive Id when calling this method.", true);

      TextBuilder3 path = new TextBuilder3();
      path.SetTo("/drive/v3/drives");
      path.AppendCharacter('/');
      path.AddUrlEncoded(driveId);

      // Unlike the file requests, the shared-drive delete adds no supportsAllDrives header.
      await SendFileAsync(path.AsString(), 6, "");
    }

    public async System.Threading.Tasks.Task<string> CopyFileAsync(string resourceId, string newName, string parentId) {
      ValidateValue(resourceId, "Must specify a resource Id when calling this method.", true);
      RequireValue(newName, "Must specify a new name when calling this method.");

      TextBuilder3 pathBuilder = new TextBuilder3();
      StringList payload = new StringList();

      pathBuilder.SetTo("/drive/v3/files");
      pathBuilder.AppendCharacter('/');
      pathBuilder.AddUrlEncoded(resourceId);
      pathBuilder.Add("/copy");

      // parentId is handed to ReadHeaderValues with a comma separator, and the resulting payload
      // becomes the parents array of the copy.
      ReadHeaderValues(parentId, ",", payload);
      ((TransferEngine)this).AddCustomHeader("supportsAllDrives", "true");
      ((XmlQueryRunner)this).GetStartByte();
      // The body must be opened by Nq here and closed by NA before Staging.y() is read for
      // sending.
      await Staging.Nq();

      await WriteValueAsync("name", newName);
      await WriteNodeArrayAsync("parents", payload, 2);
      // The modified time of the copy comes from the eud field.
      await WriteNamedValueAsync("modifiedTime", eud.AsString(), 2);
      await Staging.NA();
      await SendFileAsync(pathBuilder.AsString(), 2, Staging.y());
      ReadTextAsync("/json/id");

      return ((XmlQueryRunner)this).GetEncryptionKey();
    }

    public async System.Threading.Tasks.Task<string> CreateFolderAsync(string name, string parentId) {
      RequireValue(name, "Must specify a name when calling this method.");

      StringList payload = new StringList();

      ReadHeaderValues(parentId, ",", payload);
      ((TransferEngine)this).AddCustomHeader("supportsAllDrives", "true");
      ((XmlQueryRunner)this).GetStartByte();
      await Staging.Nq();

      // The kind and mimeType values mark the new item as a folder.
      await WriteValueAsync("kind", "drive#file");
      await WriteValueAsync("name", name);
      await WriteValueAsync("mimeType", "application/vnd.google-apps.folder");
      await WriteNodeArrayAsync("parents", payload, 2);
      await WriteNamedValueAsync("createdTime", euc.AsString(), 2);
      await WriteNamedValueAsync("modifiedTime", eud.AsString(), 2);

      // When includeFolderProperties is set and ete has items, fields from its first item are written after the
      // defaults. A timestamp is left empty here whenever an explicit euc or eud value was already
      // written.
      if (includeFolderProperties && ete.Count > 0) {
        Document fileItem = (Document)ete[0];
        await WriteNamedValueAsync("createdTime", euc.CharCount() > 0 ? "" : fileItem.Title(), 2);
        await WriteNamedValueAsync("description", fileItem.Author(), 2);
        await WriteNamedValueAsync("modifiedTime", eud.CharCount() > 0 ? "" : fileItem.Footer(), 2);
        // starred is written as true only when the first item is locked, and otherwise left empty.
        await WriteNamedValueAsync("starred", fileItem.IsLocked() ? "true" : "", 4);
      }

      await Staging.NA();
      await SendFileAsync("/drive/v3/files", 2, Staging.y());
      ReadTextAsync("/json/id");

      return ((XmlQueryRunner)this).GetEncryptionKey();
    }

    public async System.Threading.Tasks.Task<string> CreateDriveAsync(string name, string requestId) {
      RequireValue(name, "Must specify a name when calling this method.");
      RequireValue(requestId, "Must specify a non-empty request Id when calling this method.");

      ((TransferEngine)this).AddCustomHeader("requestId", requestId);
      ((XmlQueryRunner)this).GetStartByte();
      await Staging.Nq();

      await WriteValueAsync("kind", "drive#drive");
      await WriteValueAsync("name", name);
      await Staging.NA();
      await SendFileAsync("/drive/v3/drives", 2, Staging.y());
      ReadTextAsync("/json/id");

      return ((XmlQueryRunner)this).GetEncryptionKey();
    }
  }
}
#pragma warning restore 1591
