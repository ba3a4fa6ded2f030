using System;

namespace CloudStorage2 {
  internal partial class B2Client : XmlQueryRunner, IApiEvents, IProgressEvents, ISslEvents {
    /// <summary>
    /// Copies an existing file (or a portion thereof) to a new file.
    /// 
    /// The optional `destinationBucketId` argument can be specified to copy the file to a different
    /// bucket. The configured range is sent with the request.
    /// 
    /// When a content type or file metadata are set, the metadata of the new file is replaced;
    /// otherwise it is copied from the source file.
    /// </summary>
    /// <param name="srcFileId">The id of the source file being copied.</param>
    /// <param name="destinationBucketId">The id of the destination bucket where the new file is placed, if specified.</param>
    /// <param name="fileName">The name of the destination file.</param>
    /// <returns>The id of the new file.</returns>
    internal async new System.Threading.Tasks.Task<string> CopyFileAsync(string srcFileId, string destinationBucketId, string fileName) {
        // Each call starts by clearing state left by the previous request, before the arguments
        // are checked and the JSON body is written into Staging.
        await EnsureAuthorizedAsync();
		ValidateValue(srcFileId, "SrcFileId must be specified when calling this method.", true);
		ValidateValue(fileName, "DestFileName must be specified when calling this method.", true);
		
		TextBuilder3 auth = new TextBuilder3();
        BuildRequestPath("b2_copy_file", auth);
        GetStartByte();
        
        await Staging.BeginObjectAsync();
        
        await WriteValueAsync("sourceFileId", srcFileId);
        await WriteNamedValueAsync("destinationBucketId", destinationBucketId, 2);
        await WriteValueAsync("fileName", fileName);
        // The range text comes from the client's configured Range, not from an argument, so the
        // same range applies to every copy call until it is changed.
        await WriteNamedValueAsync("range", Range.GetText(), 2);
        // The REPLACE branch is taken only when at least one of the content
        // type buffer, metadata buffer or metadata list is non-empty; in every other case the
        // request asks the service to COPY the source file's metadata.
        if (ownerBuffer.GetLength() > 0 || metadataBuffer.GetLength() > 0 || metadataList.Count > 0) {
          await WriteValueAsync("metadataDirective", "REPLACE");
          // With no explicit content type, "b2/x-auto" is sent in its place, so the REPLACE
          // request always carries a contentType value.
          await WriteValueAsync("contentType", ownerBuffer.GetLength() > 0 ? ownerBuffer.GetText() : "b2/x-auto");
          await WriteInfoObjectAsync("fileInfo", false);
        } else {
          await WriteValueAsync("metadataDirective", "COPY");
        }
        // The object must be closed before Staging.GetText is read for sending, or the body would
        // be incomplete JSON.
        await Staging.EndObjectAsync();
        
        await SendFileAsync(auth.GetText(), 2, Staging.GetText());
        // ReadTextAsync is not awaited here, so the value returned below is whatever
        // GetEncryptionKey yields after this call starts; keep this pairing in order, because each
        // ReadTextAsync is followed directly by the read of its result.
        ReadTextAsync("/json/fileId");
        return GetEncryptionKey();
    }
    
    /// <summary>
    /// Copies an existing file (or the configured range of it) into a part of a large file.
    /// 
    /// The destination large file is identified by the `mpFileId` argument, while the
    /// source file is identified by the `srcFileId` argument.
    /// </summary>
    /// <param name="srcFileId">The id of the source file being copied.</param>
    /// <param name="mpFileId">The id of the large file receiving the part.</param>
    /// <param name="partNum">The part number of the part being written.</param>
    internal async new System.Threading.Tasks.Task CopyPartAsync(string srcFileId, string mpFileId, int partNum) {
        await EnsureAuthorizedAsync();
		ValidateValue(srcFileId, "SrcFileId must be specified when calling this method.", true);
		ValidateValue(mpFileId, "MultipartFileId must be specified when calling this method.", true);
		
		TextBuilder3 auth = new TextBuilder3();
        BuildRequestPath("b2_copy_part", auth);
        GetStartByte();
        
        await Staging.BeginObjectAsync();
        
        await WriteValueAsync("sourceFileId", srcFileId);
        await WriteValueAsync("largeFileId", mpFileId);
        await WriteIntAsync("partNumber", partNum);
        await WriteNamedValueAsync("range", Range.GetText(), 2);
        await Staging.EndObjectAsync();
        
        await SendFileAsync(auth.GetText(), 2, Staging.GetText());
    }
    
    /// <summary>
    /// Creates a new application key.
    /// 
    /// The name and capabilities arguments are required.
    /// It is an error to give a value for allowedNamePrefix without a value for allowedBucketId.
    /// validDurationInSeconds is optional; if set to a positive value, the key is only valid
    /// for that duration after creation.
    /// </summary>
    /// <param name="keyName">The name of the application key to be created.</param>
    /// <param name="capabilities">The comma-separated list of capabilities to be associated with the created application key.</param>
    /// <param name="allowedBucketId">The ID of the bucket to be associated with this key.</param>
    /// <param name="allowedNamePrefix">The specific file prefix to which the key access is restricted.</param>
    /// <param name="validDurationInSeconds">If greater than zero, the number of seconds the key stays valid.</param>
    /// <returns>The key id and the key, separated by a line feed.</returns>
    internal async new System.Threading.Tasks.Task<string> CreateKeyAsync(string keyName, string capabilities, string allowedBucketId, string allowedNamePrefix, long validDurationInSeconds) {
        await EnsureAuthorizedAsync();
		RequireValue(keyName, "KeyName must be specified when calling this method.");
		RequireValue(capabilities, "Capabilities cannot be empty.");
		// A name prefix needs a bucket id: the call throws CodecException 202 when the prefix has
		// characters and the bucket id has none. A bucket id alone, or neither value, is accepted.
		if (GetCharCount(allowedBucketId) == 0 && GetCharCount(allowedNamePrefix) > 0) throw new CodecException(202, "A value must be specified for AllowedBucketId in order to specify a value for AllowedPrefix.");
		
		TextBuilder3 auth = new TextBuilder3();
		StringList sbCapabilities = new StringList();
        BuildRequestPath("b2_create_key", auth);
        // The comma-separated capabilities text is split into a list so it is written as a JSON
        // array rather than as one string.
        ReadHeaderValues(capabilities, ",", sbCapabilities);
        GetStartByte();
        
        await Staging.BeginObjectAsync();
        
        await WriteValueAsync("accountId", options.GetAccountId());
        await WriteArrayAsync("capabilities", sbCapabilities, 2);
        await WriteValueAsync("keyName", keyName);
        // Zero or a negative duration leaves the field out of the request entirely instead of
        // sending it.
        if (validDurationInSeconds > 0) {
          await WriteLongAsync("validDurationInSeconds", validDurationInSeconds);
        }
        await WriteNamedValueAsync("bucketId", allowedBucketId, 2);
        await WriteNamedValueAsync("namePrefix", allowedNamePrefix, 2);
        await Staging.EndObjectAsync();
        
        await SendFileAsync(auth.GetText(), 2, Staging.GetText());
        // The result is built as "keyId\nkey", for example "K1" and "abc" give "K1\nabc"; callers
        // split on the single line feed, so the id must be read and written first.
        ReadTextAsync("/json/applicationKeyId");
        // ContentBuffer is reset with SetText before appending, so text from an earlier call never
        // leaks into this result.
        ContentBuffer.SetText(GetEncryptionKey());
        ContentBuffer.AppendChar('\n');
        ReadTextAsync("/json/applicationKey");
        ContentBuffer.AppendText(GetEncryptionKey());
        return ContentBuffer.GetText();
    }
    
    /// <summary>
    /// Creates a new bucket that lives within an authorized account.
    /// 
    /// The name argument is required, along with the type as string from one of allPublic
    /// or allPrivate. When no type is given, allPrivate is used.
    /// </summary>
    /// <param name="bucketName">The name of the bucket being created.</param>
    /// <param name="bucketType">The type of the bucket being created.</param>
    /// <returns>The id of the new bucket.</returns>
    internal async new System.Threading.Tasks.Task<string> CreateBucketAsync(string bucketName, string bucketType) {
        await EnsureAuthorizedAsync();
		ValidateValue(bucketName, "BucketName must be specified when calling this method.", true);
        // An empty or null type falls back to "allPrivate" before the request is built, so a
        // bucketType value is always sent.
        if (GetCharCount(bucketType) == 0) bucketType = "allPrivate";
		
		TextBuilder3 auth = new TextBuilder3();
        BuildRequestPath("b2_create_bucket", auth);
        GetStartByte();
        
        await Staging.BeginObjectAsync();
        
        await WriteValueAsync("accountId", options.GetAccountId());
        await WriteValueAsync("bucketName", bucketName);
        await WriteValueAsync("bucketType", bucketType);
        await WriteInfoObjectAsync("bucketInfo", false);
        await Staging.EndObjectAsync();
        
        await SendFileAsync(auth.GetText(), 2, Staging.GetText());
        ReadTextAsync("/json/bucketId");
        return GetEncryptionKey();
    }
    
  }
}
