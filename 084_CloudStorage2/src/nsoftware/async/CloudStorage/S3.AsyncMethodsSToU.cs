/*
 * Exposes S3 operations as cancellable async methods, each a thin wrapper over the matching call
 * on obj. Every method follows the same path: RTKCheck, then it waits on that method's own guard
 * unless the component is disposed. It then attaches the caller's token to obj and awaits obj's
 * method. A CodecException goes to CheckCancelException and is otherwise rethrown as a
 * CloudStorageException tagged "S3". In finally, the token is reset and the guard released only if
 * it was acquired, so calls to the same method never overlap on this instance.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CloudStorage2;



namespace nsoftware.async.CloudStorage {
  public partial class S3 : System.ComponentModel.Component, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {

    /// <summary>
    /// Passes httpMethod, objectName and requestBody to obj.SendCustomRequestAsync unchanged.
    /// </summary>
    public async Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken)
    {
      // Runs before any guard is taken, so if it throws there is nothing to release.
      RTKCheck();
      
      // Stays false when disposed or when WaitAsync throws because the token was cancelled while
      // waiting, so finally never releases a guard this call does not hold.
      bool lockAcquired = false; 

      try {
        // A disposed component skips the guard and goes straight to obj without serialization.
        if (!disposed) {
          await SendCustomRequestGuard.WaitAsync(cancellationToken);
          lockAcquired = true;
        }

        // obj's method takes no token parameter, so the token is set on obj as state before the
        // call.
        obj.UseCancellationToken(cancellationToken);
        await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody);
      } catch (CodecException e) {
        // CheckCancelException sees the error first; if it returns, the error is wrapped with "S3"
        // as its source.
        CheckCancelException(e);
        throw new CloudStorageException(e, "S3");
      } finally {
        // The reset happens while the guard is still held, so the token is cleared before the next
        // waiting caller can set its own.
        if (lockAcquired) obj.UseCancellationToken(CancellationToken.None);
        
        if (lockAcquired) {
          SendCustomRequestGuard.Release();
        }
      }
    }

    public async Task SetDownloadStreamAsync(System.IO.Stream downloadStream, CancellationToken cancellationToken)
    {
      RTKCheck();
      
      bool lockAcquired = false; 

      try {
        if (!disposed) {
          await SetDownloadStreamGuard.WaitAsync(cancellationToken);
          lockAcquired = true;
        }

        obj.UseCancellationToken(cancellationToken);
        // A Stream that is not a ContentStream throws InvalidCastException here, which is not a
        // CodecException and so escapes unwrapped.
        await obj.AttachInputStreamAsync((ContentStream)downloadStream);
      } catch (CodecException e) {
        CheckCancelException(e);
        throw new CloudStorageException(e, "S3");
      } finally {
        if (lockAcquired) obj.UseCancellationToken(CancellationToken.None);
        
        if (lockAcquired) {
          SetDownloadStreamGuard.Release();
        }
      }
    }

    public async Task SetUploadStreamAsync(System.IO.Stream uploadStream, CancellationToken cancellationToken)
    {
      RTKCheck();
      
      bool lockAcquired = false; 

      try {
        if (!disposed) {
          await SetUploadStreamGuard.WaitAsync(cancellationToken);
          lockAcquired = true;
        }

        obj.UseCancellationToken(cancellationToken);
        // Same cast rule as the download stream: non-ContentStream arguments fail with
        // InvalidCastException, not CloudStorageException.
        await obj.AttachOutputStreamAsync((ContentStream)uploadStream);
      } catch (CodecException e) {
        CheckCancelException(e);
        throw new CloudStorageException(e, "S3");
      } finally {
        if (lockAcquired) obj.UseCancellationToken(CancellationToken.None);
        
        if (lockAcquired) {
          SetUploadStreamGuard.Release();
        }
      }
    }

    /// <summary>
    /// Returns whatever string obj produces; no check or conversion is applied.
    /// </summary>
    public async Task<string> StartMultipartUploadAsync(string objectName, CancellationToken cancellationToken)
    {
      RTKCheck();
      
      bool lockAcquired = false; 

      try {
        if (!disposed) {
          await StartMultipartUploadGuard.WaitAsync(cancellationToken);
          lockAcquired = true;
        }

        obj.UseCancellationToken(cancellationToken);
        // Returns the value produced by obj.StartMultipartUploadAsync for objectName.
        string __retVal = await obj.StartMultipartUploadAsync(objectName);
        return __retVal;
      } catch (CodecException e) {
        CheckCancelException(e);
        throw new CloudStorageException(e, "S3");
      } finally {
        if (lockAcquired) obj.UseCancellationToken(CancellationToken.None);
        
        if (lockAcquired) {
          StartMultipartUploadGuard.Release();
        }
      }
    }

    /// <summary>
    /// Takes no object name and maps to obj.SetBucketAclAsync.
    /// </summary>
    public async Task UpdateBucketACLAsync(CancellationToken cancellationToken)
    {
      RTKCheck();
      
      bool lockAcquired = false; 

      try {
        if (!disposed) {
          await UpdateBucketACLGuard.WaitAsync(cancellationToken);
          lockAcquired = true;
        }

        obj.UseCancellationToken(cancellationToken);
        await obj.SetBucketAclAsync();
      } catch (CodecException e) {
        CheckCancelException(e);
        throw new CloudStorageException(e, "S3");
      } finally {
        if (lockAcquired) obj.UseCancellationToken(CancellationToken.None);
        
        if (lockAcquired) {
          UpdateBucketACLGuard.Release();
        }
      }
    }

    /// <summary>
    /// Maps to obj.SetObjectAclAsync for the named object.
    /// </summary>
    public async Task UpdateObjectACLAsync(string objectName, CancellationToken cancellationToken)
    {
      RTKCheck();
      
      bool lockAcquired = false; 

      try {
        if (!disposed) {
          await UpdateObjectACLGuard.WaitAsync(cancellationToken);
          lockAcquired = true;
        }

        obj.UseCancellationToken(cancellationToken);
        await obj.SetObjectAclAsync(objectName);
      } catch (CodecException e) {
        CheckCancelException(e);
        throw new CloudStorageException(e, "S3");
      } finally {
        if (lockAcquired) obj.UseCancellationToken(CancellationToken.None);
        
        if (lockAcquired) {
          UpdateObjectACLGuard.Release();
        }
      }
    }

    /// <summary>
    /// partNumber and uploadId are forwarded as given; because UploadPartGuard covers every call,
    /// two parts cannot be sent at once through one instance.
    /// </summary>
    public async Task UploadPartAsync(string objectName, int partNumber, string uploadId, CancellationToken cancellationToken)
    {
      RTKCheck();
      
      bool lockAcquired = false; 

      try {
        if (!disposed) {
          await UploadPartGuard.WaitAsync(cancellationToken);
          lockAcquired = true;
        }

        obj.UseCancellationToken(cancellationToken);
        await obj.UploadPartAsync(objectName, partNumber, uploadId);
      } catch (CodecException e) {
        CheckCancelException(e);
        throw new CloudStorageException(e, "S3");
      } finally {
        if (lockAcquired) obj.UseCancellationToken(CancellationToken.None);
        
        if (lockAcquired) {
          UploadPartGuard.Release();
        }
      }
    }

  }

}
