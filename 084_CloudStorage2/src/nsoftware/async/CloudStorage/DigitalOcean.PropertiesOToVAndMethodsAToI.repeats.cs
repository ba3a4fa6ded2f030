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

  

    // The same operations as the guarded versions in DigitalOcean.AsyncMethodsCToE.cs and DigitalOcean.AsyncMethodsGToL.cs, which the public methods now run.
    public async Task<string> Config(string configurationString, CancellationToken cancellationToken) {
      try {
        // The same string both sets and reads a setting, and the result is whatever the inner
        // object returns for that string.
        return await obj.Y(configurationString, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task CopyObject(string srcObjectName, string destBucket, string destObjectName, CancellationToken cancellationToken) {
      try {
        obj.nU(srcObjectName, destBucket, destObjectName, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, CancellationToken cancellationToken) {
      try {
        // destPartNumber and destUploadId must name an upload already started for the destination
        // object. No check is made here.
        obj.nV(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task CreateBucket(CancellationToken cancellationToken) {
      try {
        obj.nW(cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task CreateObject(string objectName, CancellationToken cancellationToken) {
      try {
        obj.nX(objectName, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task DeleteBucket(CancellationToken cancellationToken) {
      try {
        obj.nY(cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task DeleteObject(string objectName, CancellationToken cancellationToken) {
      try {
        obj.nZ(objectName, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task DisableVersioning(CancellationToken cancellationToken) {
      try {
        obj.na(cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task DoEvents(CancellationToken cancellationToken) {
      try {
        // This call is awaited, so the task does not complete until event processing has finished.
        await obj.nN(cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task EnableVersioning(CancellationToken cancellationToken) {
      try {
        obj.nb(cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task<string> GetBucketLocation(CancellationToken cancellationToken) {
      try {
        // This calls the overload of ni that takes a token and returns a task. The parameterless
        // ni behind QueryParams is a different member.
        return await obj.ni(cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task<string> GetLink(string objectName, int expires, CancellationToken cancellationToken) {
      try {
        // expires is passed through unchecked. Its unit and allowed range are decided by the inner
        // object.
        return await obj.nj(objectName, expires, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task GetObject(string objectName, CancellationToken cancellationToken) {
      try {
        obj.nk(objectName, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

    public async Task GetObjectInfo(string objectName, CancellationToken cancellationToken) {
      try {
        obj.nl(objectName, cancellationToken);
      } catch (CloudStorage2.CodecException ex) { throw new CloudStorageException(ex, "DigitalOcean"); } 
    }

  }
}
