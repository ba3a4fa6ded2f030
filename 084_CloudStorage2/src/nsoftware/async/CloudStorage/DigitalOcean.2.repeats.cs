using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class DigitalOcean {
    /// <summary>
    /// The CodecException to CloudStorageException wrapping also applies to the asynchronous
    /// methods, so callers need to catch only CloudStorageException for inner codec failures.
    /// </summary>
    public async Task AbortMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken) {
      try {
        // After an abort, the same uploadId cannot be completed.
        obj.nT(objectName, uploadId, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }


    public async Task AddMetadata(string name, string value, CancellationToken cancellationToken) {
      try {
        obj.nM(name, value, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }


    public async Task AddQueryParam(string name, string value, CancellationToken cancellationToken) {
      try {
        obj.oY(name, value, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }


    public async Task<bool> BucketExists(CancellationToken cancellationToken) {
      try {
        // The inner call is awaited inside the try block, so a CodecException thrown by the
        // awaited task is also wrapped.
        return await obj.nh(cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }


    public async Task<bool> CheckVersioningEnabled(CancellationToken cancellationToken) {
      try {
        // Awaiting inside the try block means a failure in the task surfaces as
        // CloudStorageException.
        return await obj.ng(cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }


    public async Task CompleteMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken) {
      try {
        // uploadId must come from the multipart upload being finished, and the parts must already
        // be uploaded.
        obj.nR(objectName, uploadId, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

  }
}
