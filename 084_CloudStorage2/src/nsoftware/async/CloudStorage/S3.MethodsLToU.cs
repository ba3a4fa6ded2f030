using System;

using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  /// <summary>
  /// The S3 component provides communication with Amazon S3 services.
  /// </summary>
  public partial class S3 : System.ComponentModel.Component, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
    /// <summary>
    /// Shared by every S3 instance because it is static; anything stored here outlives a single
    /// component.
    /// </summary>
    static object httpCtx = null;

    /// <summary>
    /// Static lock object, so one lock is shared across all instances rather than held per
    /// component.
    /// </summary>
    static readonly object licenseManagerLock = new object();

    #region AsyncTaskMethodBuilder Functions
    /// <summary>
    /// Lists the multipart uploads of the bucket.
    /// </summary>
    /// <remarks>
    /// This method lists all of the current multi-part uploads.
    /// </remarks>
    public async System.Threading.Tasks.Task ListMultipartUploads(System.Threading.CancellationToken cancellationToken) {
      // After disposal every operation returns without doing anything and without throwing, so
      // callers get a completed task and no sign that nothing was sent.
      if (disposed)
        return;
      try {
        // The token is attached to the shared obj before the call, so only one operation at a time
        // can carry its own token; overlapping calls on one instance would overwrite each other's
        // token.
        obj.UseCancellationToken(cancellationToken);
        await obj.ListMultipartUploadsAsync();
      }
      catch (CodecException ex) {
        // CheckCancelException runs before wrapping so that a cancellation can surface as its own
        // exception instead of a CloudStorageException; only errors that are not cancellations
        // reach the throw below.
        CheckCancelException(ex);
        // Callers see only CloudStorageException for codec failures, with "S3" naming the source
        // component; other exception types pass through unwrapped.
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        // Resetting to CancellationToken.None in finally keeps a cancelled or expired token from
        // leaking into the next call, whether this call succeeded, failed or was cancelled.
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Returns a list of the contents of the bucket.
    /// </summary>
    /// <remarks>
    /// The <b> ListObjects</b> method returns a list of all the files in the bucket set by <b> Bucket</b> .
    /// </remarks>
    public System.Threading.Tasks.Task ListObjects() { return ListObjects(System.Threading.CancellationToken.None); }

    /// <summary>
    /// Returns a list of the contents of the bucket.
    /// </summary>
    /// <remarks>
    /// The <b> ListObjects</b> method returns a list of all the files in the bucket set by <b> Bucket</b> .
    /// </remarks>
    public async System.Threading.Tasks.Task ListObjects(System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        // Same token discipline as the other operations: set before the call, cleared in finally.
        obj.UseCancellationToken(cancellationToken);
        await obj.ListObjects();
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Lists all parts that have been uploaded for a specific Multipart Upload.
    /// </summary>
    public System.Threading.Tasks.Task ListParts(string objectName, string uploadId) { return ListParts(objectName, uploadId, System.Threading.CancellationToken.None); }

    /// <summary>
    /// Lists all parts that have been uploaded for a specific Multipart Upload.
    /// </summary>
    public async System.Threading.Tasks.Task ListParts(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        // objectName and uploadId are passed through unchecked; null or empty values reach obj as
        // given.
        await obj.ListPartsAsync(objectName, uploadId);
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Returns a list of all the different versions of the object in the bucket.
    /// </summary>
    public System.Threading.Tasks.Task ListVersions() { return ListVersions(System.Threading.CancellationToken.None); }

    /// <summary>
    /// Returns a list of all the different versions of the object in the bucket.
    /// </summary>
    public async System.Threading.Tasks.Task ListVersions(System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        await obj.ListVersionsAsync();
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Resets the setting of the component.
    /// </summary>
    /// <remarks>
    /// This method resets all properties to their default values.
    /// </remarks>
    public System.Threading.Tasks.Task Reset() { return Reset(System.Threading.CancellationToken.None); }

    /// <summary>
    /// Resets the setting of the component.
    /// </summary>
    /// <remarks>
    /// This method resets all properties to their default values.
    /// </remarks>
    public async System.Threading.Tasks.Task Reset(System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        // Runs with the caller's token like every other operation, so even a reset can be
        // cancelled partway.
        await obj.ResetListingAsync();
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Overload without a token; the operation cannot be cancelled.
    /// </summary>
    public System.Threading.Tasks.Task ResetHeaders() { return ResetHeaders(System.Threading.CancellationToken.None); }

    /// <summary>
    /// Resets the headers to their default values.
    /// </summary>
    public async System.Threading.Tasks.Task ResetHeaders(System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        await obj.ResetHeadersAsync();
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Sends a custom request to the S3 service.
    /// </summary>
    /// <remarks>
    /// This method can be used to send custom requests to S3.
    /// </remarks>
    public System.Threading.Tasks.Task SendCustomRequest(string httpMethod, string objectName, string requestBody) { return SendCustomRequest(httpMethod, objectName, requestBody, System.Threading.CancellationToken.None); }

    /// <summary>
    /// Sends a custom request to the S3 service.
    /// </summary>
    /// <remarks>
    /// This method can be used to send custom requests to S3.
    /// </remarks>
    public async System.Threading.Tasks.Task SendCustomRequest(string httpMethod, string objectName, string requestBody, System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        // httpMethod, objectName and requestBody go to obj as given, with no checks here.
        await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody);
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Sets a stream to receive the downloaded data.
    /// </summary>
    /// <remarks>
    /// This method sets a stream to receive the downloaded data.
    /// </remarks>
    public System.Threading.Tasks.Task SetDownloadStream(System.IO.Stream downloadStream) { return SetDownloadStream(downloadStream, System.Threading.CancellationToken.None); }

    /// <summary>
    /// Sets a stream to receive the downloaded data.
    /// </summary>
    /// <remarks>
    /// This method sets a stream to receive the downloaded data.
    /// </remarks>
    public async System.Threading.Tasks.Task SetDownloadStream(System.IO.Stream downloadStream, System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        // The stream is handed to obj as given; this method does not check it for null.
        await obj.AttachInputStreamAsync((CloudStorage2.ContentStream)downloadStream);
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Sets the stream that holds the data to upload.
    /// </summary>
    /// <remarks>
    /// This method sets the stream from which the data to upload is read.
    /// </remarks>
    public System.Threading.Tasks.Task SetUploadStream(System.IO.Stream uploadStream) { return SetUploadStream(uploadStream, System.Threading.CancellationToken.None); }

    /// <summary>
    /// Sets the stream that holds the data to upload.
    /// </summary>
    /// <remarks>
    /// This method sets the stream from which the data to upload is read.
    /// </remarks>
    public async System.Threading.Tasks.Task SetUploadStream(System.IO.Stream uploadStream, System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        // The stream is handed to obj as given; this method does not check it for null.
        await obj.AttachOutputStreamAsync((CloudStorage2.ContentStream)uploadStream);
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Initiates a Multipart Upload.
    /// </summary>
    /// <remarks>
    /// This method initiates a multi-part upload and returns its upload id, which is then passed to UploadPart,
    /// CompleteMultipartUpload and AbortMultipartUpload.
    /// </remarks>
    public System.Threading.Tasks.Task<string> StartMultipartUpload(string objectName) { return StartMultipartUpload(objectName, System.Threading.CancellationToken.None); }

    /// <summary>
    /// Initiates a Multipart Upload.
    /// </summary>
    /// <remarks>
    /// This method initiates a multi-part upload and returns its upload id, which is then passed to UploadPart,
    /// CompleteMultipartUpload and AbortMultipartUpload.
    /// </remarks>
    public async System.Threading.Tasks.Task<string> StartMultipartUpload(string objectName, System.Threading.CancellationToken cancellationToken) {
      // A disposed component yields null here rather than an upload id, so callers must check for
      // null before passing the result to UploadPart.
      if (disposed)
        return default(string);
      try {
        obj.UseCancellationToken(cancellationToken);
        // The id is returned from inside try, so the finally block still clears the token after
        // the await completes and before the caller receives the id.
        return await obj.StartMultipartUploadAsync(objectName);
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Updates the ACL of the bucket.
    /// </summary>
    public System.Threading.Tasks.Task UpdateBucketACL() { return UpdateBucketACL(System.Threading.CancellationToken.None); }

    /// <summary>
    /// Updates the ACL of the bucket.
    /// </summary>
    public async System.Threading.Tasks.Task UpdateBucketACL(System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        await obj.SetBucketAclAsync();
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Sets permissions for an object.
    /// </summary>
    public System.Threading.Tasks.Task UpdateObjectACL(string objectName) { return UpdateObjectACL(objectName, System.Threading.CancellationToken.None); }

    /// <summary>
    /// Sets permissions for an object.
    /// </summary>
    public async System.Threading.Tasks.Task UpdateObjectACL(string objectName, System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        await obj.SetObjectAclAsync(objectName);
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    /// <summary>
    /// Initiates an upload of a part of a MultiPart Upload.
    /// </summary>
    /// <remarks>
    /// This method uploads a specific part of a multipart upload. It should be provided with the uploadId that is returned from
    /// the call to StartMultipartUpload.
    /// </remarks>
    public System.Threading.Tasks.Task UploadPart(string objectName, int partNumber, string uploadId) { return UploadPart(objectName, partNumber, uploadId, System.Threading.CancellationToken.None); }

    /// <summary>
    /// Initiates an upload of a part of a MultiPart Upload.
    /// </summary>
    /// <remarks>
    /// This method uploads a specific part of a multipart upload. It should be provided with the uploadId that is returned from
    /// the call to StartMultipartUpload.
    /// </remarks>
    public async System.Threading.Tasks.Task UploadPart(string objectName, int partNumber, string uploadId, System.Threading.CancellationToken cancellationToken) {
      if (disposed)
        return;
      try {
        obj.UseCancellationToken(cancellationToken);
        // partNumber is forwarded unchecked, so zero or negative values are not rejected here;
        // uploadId is expected to come from StartMultipartUpload.
        await obj.UploadPartAsync(objectName, partNumber, uploadId);
      }
      catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "S3");
      }
      finally {
        obj.UseCancellationToken(System.Threading.CancellationToken.None);
      }
    }

    #endregion
  }
}
