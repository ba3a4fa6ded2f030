/*
 * Implements the delete, download, lookup and hide operations of a partial storage client, all
 * acting on shared request and response state held by the instance. Most methods follow one
 * sequence: EnsureAuthorizedAsync, argument checks, BuildRequestPath with an action name,
 * parameters attached through AddCustomHeader, then SendFileAsync. Methods that return a value or
 * fill lists then read one JSON path with ReadTextAsync and take the result from GetEncryptionKey
 * or the list-filling helpers. The two file-deletion methods first fetch data with one request and
 * then send the delete, wrapping both in transfer logging that a finally block turns off.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Security.Principal;
using System.Security.Permissions;
using System.Threading.Tasks;

namespace CloudStorage2
{
  internal partial class B2Client : XmlQueryRunner, IApiEvents, IProgressEvents, ISslEvents
  {
    public async Task DeleteKeyAsync(string keyId)
    {
      await EnsureAuthorizedAsync();
      ValidateValue(keyId, "KeyId must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      BuildRequestPath("b2_delete_key", request);
      ((TransferEngine)this).AddCustomHeader("applicationKeyId", keyId);
      await SendFileAsync(request.AsString(), 1, "");
    }
    public async Task DeleteBucketAsync(string bucketId)
    {
      await EnsureAuthorizedAsync();
      ValidateValue(bucketId, "BucketId must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      BuildRequestPath("b2_delete_bucket", request);
      ((TransferEngine)this).AddCustomHeader("accountId", options.CurrentAccountId());
      ((TransferEngine)this).AddCustomHeader("bucketId", bucketId);
      await SendFileAsync(request.AsString(), 1, "");
    }
    public async Task DeleteFileVersionsAsync(string bucketId, string fileName)
    {
      await EnsureAuthorizedAsync();
      ValidateValue(bucketId, "BucketId must be specified when calling this method.", true);
      ValidateValue(fileName, "FileName must be specified when calling this method.", true);
      try
      {
        LogTransfers = true;
        ClearTraceBuffers();
        StringList fileVersions = new StringList();
        TextBuilder3 request = new TextBuilder3();
        // Fills fileVersions from the bucket and name, and each entry is then sent as the fileId
        // of one delete request.
        await ParseUploadResultAsync(bucketId, fileName, fileVersions);
        BuildRequestPath("b2_delete_file_version", request);
        // Walks the versions from the last index down to zero, so three entries are deleted in the
        // order 2, 1, 0. The request path is built once and reused for every request.
        for (int index = fileVersions.Size() - 1; index >= 0; index--)
        {
          ((TransferEngine)this).AddCustomHeader("fileName", fileName);
          ((TransferEngine)this).AddCustomHeader("fileId", fileVersions.ItemAt(index));
          await SendFileAsync(request.AsString(), 1, "");
        }
      }
      finally
      {
        // Runs even when a request throws, so logging is switched off and response state is reset
        // before the exception leaves the method.
        LogTransfers = false;
        ResetResponseState();
      }
    }
    public async Task DeleteFileAsync(string fileId)
    {
      await EnsureAuthorizedAsync();
      ValidateValue(fileId, "FileId must be specified when calling this method.", true);
      try
      {
        LogTransfers = true;
        ClearTraceBuffers();
        FileInfo fileInfo = new FileInfo();
        TextBuilder3 request = new TextBuilder3();
        // The delete request needs the file name as well as the id, so the name is fetched from
        // the server first.
        await FetchFileInfoAsync(fileId, fileInfo);
        BuildRequestPath("b2_delete_file_version", request);
        ((TransferEngine)this).AddCustomHeader("fileName", fileInfo.FileName());
        ((TransferEngine)this).AddCustomHeader("fileId", fileId);
        await SendFileAsync(request.AsString(), 1, "");
      }
      finally
      {
        LogTransfers = false;
        ResetResponseState();
      }
    }
    public async Task DownloadFileByNameAsync(string bucketName, string fileName)
    {
      // Going by the error messages, sha1Buffer holds the DownloadAuthToken and fileNameBuffer
      // holds the DownloadURL. If lastErrorBuffer is empty, the two settings must be consistent,
      // and AuthorizeAccountAsync is called when the URL still has to be obtained. If lastErrorBuffer
      // is not empty, only the URL is required.
      if (lastErrorBuffer.CharCount() == 0)
      {
        // A token without a URL cannot be used, so this combination fails before any request is
        // made.
        if (sha1Buffer.CharCount() > 0 && fileNameBuffer.CharCount() == 0) throw new CodecException(202, "The DownloadURL config must be set if the DownloadAuthToken config is set.");
        if (sha1Buffer.CharCount() == 0 && fileNameBuffer.CharCount() > 0)
        {
          // With a URL but no token, the call fails only when contentTypeBuffer and checksumBuffer
          // are both empty; otherwise the account is authorized again.
          if (contentTypeBuffer.CharCount() == 0 && checksumBuffer.CharCount() == 0) throw new CodecException(202, "The DownloadAuthToken config must be set if the DownloadURL config is set.");
          await AuthorizeAccountAsync();
        }
        if (sha1Buffer.CharCount() == 0 && fileNameBuffer.CharCount() == 0) await AuthorizeAccountAsync();
      }
      else
      {
        if (fileNameBuffer.CharCount() == 0) throw new CodecException(202, "The DownloadURL config cannot be empty; call Authorize() or set it manually.");
      }
      ValidateValue(bucketName, "BucketName must be specified when calling this method.", true);
      ValidateValue(fileName, "FileName must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      // The URL is the base URL, then "/file/", the encoded bucket name, "/" and the encoded file
      // name, so bucket "photos" and file "x.jpg" give base/file/photos/x.jpg.
      request.SetTo(fileNameBuffer.AsString());
      request.Add("/file/");
      request.AddUrlEncoded(bucketName);
      request.AppendCharacter('/');
      request.AddUrlEncoded(fileName);
      // An explicit token sets authorizationState to 1 and is passed as the token; otherwise the
      // contents of lastErrorBuffer are passed instead.
      if (sha1Buffer.CharCount() > 0) authorizationState = 1;
      await DownloadWithTokenAsync(request.AsString(), sha1Buffer.CharCount() > 0 ? sha1Buffer.AsString() : lastErrorBuffer.AsString());
    }
    public async Task DownloadFileByIdAsync(string fileId)
    {
      await EnsureAuthorizedAsync();
      ValidateValue(fileId, "FileId must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      BuildRequestPath("b2_download_file_by_id", request);
      ((TransferEngine)this).AddCustomHeader("fileId", fileId);
      // Passes lastErrorBuffer as the token, the same fallback that DownloadFileByNameAsync uses
      // when no explicit token is set.
      await DownloadWithTokenAsync(request.AsString(), lastErrorBuffer.AsString());
    }
    public async Task GetBucketAsync(string bucketId)
    {
      await EnsureAuthorizedAsync();
      ValidateValue(bucketId, "BucketId must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      BuildRequestPath("b2_list_buckets", request);
      ((TransferEngine)this).AddCustomHeader("accountId", options.CurrentAccountId());
      ((TransferEngine)this).AddCustomHeader("bucketId", bucketId);
      await SendFileAsync(request.AsString(), 1, "");
      ReadTextAsync("/json/buckets");
      // A zero result after reading the bucket list is reported as a not_found server error with
      // code 600, before any list is cleared.
      if (GetLocalPath() == 0) throw new CodecException(600, "Server Error [not_found]: Bucket not found.");
      // Both lists are emptied so that ParseBucketListAsync leaves only the bucket from this
      // response in them.
      metadataList.Clear();
      bucketList.Clear();
      await ParseBucketListAsync(true, true);
    }
    public async Task<string> GetDownloadAuthorizationAsync(string bucketId, string namePrefix, int validityDuration)
    {
      await EnsureAuthorizedAsync();
      RequireValue(bucketId, "AllowedBucketId must be specified when calling this method.");
      RequireValue(namePrefix, "AllowedPrefix must be specified when calling this method.");
      // The limits are inclusive, and 604800 seconds is seven days; 0 or 604801 throws before any
      // request is built.
      if (validityDuration < 1 || validityDuration > 604800) throw new CodecException(202, "ValidityDuration must be a value in the range 1 to 604800, inclusive");
      TextBuilder3 request = new TextBuilder3();
      BuildRequestPath("b2_get_download_authorization", request);
      ((TransferEngine)this).AddCustomHeader("bucketId", bucketId);
      ((TransferEngine)this).AddCustomHeader("fileNamePrefix", namePrefix);
      AddCustomIntHeader("validDurationInSeconds", validityDuration);
      await SendFileAsync(request.AsString(), 1, "");
      ReadTextAsync("/json/authorizationToken");
      // Returns the authorizationToken value read from the response just above.
      return GetEncryptionKey();
    }
    public async Task GetFileInfoAsync(string fileId)
    {
      await EnsureAuthorizedAsync();
      ValidateValue(fileId, "FileId must be specified when calling this method.", true);
      FileInfo fileInfo = new FileInfo();
      await FetchFileInfoAsync(fileId, fileInfo);
      // customFieldList is replaced with this single entry, and metadataList is cleared so that
      // only the fields of this file are added to it.
      customFieldList.Clear();
      customFieldList.Add(fileInfo);
      metadataList.Clear();
      // Raises the file-list event once with the fetched fields, then fills metadata from the
      // fileInfo object in the response.
      FireFileList(fileInfo.FileId(), fileInfo.FileName(), fileInfo.BucketId(), fileInfo.ContentLength(), fileInfo.ContentType(), fileInfo.UploadTimestamp(), fileInfo.SourceModified(), fileInfo.Action(), fileInfo.ContentSha1());
      FillMetadataList("/json/fileInfo", fileInfo.BucketId(), fileInfo.FileId(), metadataList);
    }
    public async Task<string> HideFileAsync(string bucketId, string fileName)
    {
      await EnsureAuthorizedAsync();
      ValidateValue(bucketId, "BucketId must be specified when calling this method.", true);
      ValidateValue(fileName, "FileName must be specified when calling this method.", true);
      TextBuilder3 request = new TextBuilder3();
      BuildRequestPath("b2_hide_file", request);
      ((TransferEngine)this).AddCustomHeader("bucketId", bucketId);
      ((TransferEngine)this).AddCustomHeader("fileName", fileName);
      await SendFileAsync(request.AsString(), 1, "");
      // The value returned is the fileId read from the response to the hide request.
      ReadTextAsync("/json/fileId");
      return GetEncryptionKey();
    }
  }
}
