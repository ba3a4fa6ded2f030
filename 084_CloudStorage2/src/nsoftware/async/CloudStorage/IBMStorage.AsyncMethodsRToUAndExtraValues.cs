/*
 * Exposes asynchronous IBMStorage operations by forwarding each call to the inner `obj`, and
 * supplies a license provider for the component. Each wrapper serializes callers through its own
 * semaphore guard and attaches the caller's cancellation token to `obj` only while the inner call
 * runs. It converts any CodecException into a CloudStorageException. The license provider first
 * looks for a saved runtime key and copies it onto the instance; otherwise it asks `LicenseHelper`
 * for a key and saves it in the context.
 */
using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  using System.ComponentModel;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Collections.Generic;

  public partial class IBMStorage : Component, IFragmentListEvents, IBlockSink, IObjectListEvents, IProgressEvents, ISslEvents {

    /// <summary>
    /// Send a custom HTTP request.
    /// </summary>
    public async Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken = default) {
      // RTKCheck runs before the guard is taken and outside the try, so an exception here leaves
      // the semaphore untouched and no Release is attempted.
      RTKCheck();
      // Wait and Release both test `disposed`, so a call on a disposed component skips the
      // semaphore. If WaitAsync throws because of cancellation, control never enters the try, so
      // nothing is released that was not acquired.
      if (!disposed) await SendCustomRequestGuard.WaitAsync(cancellationToken);
      try {
        try {
          // The token stays on the shared `obj` only for this call. The finally resets it to None
          // so a later call does not inherit a stale, possibly cancelled token.
          obj.UseCancellationToken(cancellationToken);
          await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody);
        }
        catch (CodecException _e) {
          CodecException e = (CodecException)_e;
          // CheckCancelException sees the exception before it is wrapped, so cancellation can be
          // reported differently from an ordinary codec failure.
          CheckCancelException(e);
          throw new CloudStorageException(e, "IBMStorage");
        } finally {
          obj.UseCancellationToken(CancellationToken.None);
        }
      }
      finally { if (!disposed) SendCustomRequestGuard.Release(); }
    }
    

    /// <summary>
    /// Sets the stream that receives the data of the next download.
    /// </summary>
    public async Task SetDownloadStreamAsync(System.IO.Stream downloadStream, CancellationToken cancellationToken = default) {
      RTKCheck();
      if (!disposed) await SetDownloadStreamGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.UseCancellationToken(cancellationToken);
          // The cast requires a ContentStream. Any other Stream throws InvalidCastException, which
          // this catch does not handle, but the finally blocks still reset the token and release
          // the guard.
          await obj.AttachInputStreamAsync((ContentStream)downloadStream);
        }
        catch (CodecException _e) {
          CodecException e = (CodecException)_e;
          CheckCancelException(e);
          throw new CloudStorageException(e, "IBMStorage");
        } finally {
          obj.UseCancellationToken(CancellationToken.None);
        }
      }
      finally { if (!disposed) SetDownloadStreamGuard.Release(); }
    }
    

    /// <summary>
    /// Sets a stream with data to be uploaded for the next transfer.
    /// </summary>
    public async Task SetUploadStreamAsync(System.IO.Stream uploadStream, CancellationToken cancellationToken = default) {
      RTKCheck();
      if (!disposed) await SetUploadStreamGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.UseCancellationToken(cancellationToken);
          // The upload stream goes through the same ContentStream cast as the download stream,
          // with the same uncaught cast failure for other Stream types.
          await obj.AttachOutputStreamAsync((ContentStream)uploadStream);
        }
        catch (CodecException _e) {
          CodecException e = (CodecException)_e;
          CheckCancelException(e);
          throw new CloudStorageException(e, "IBMStorage");
        } finally {
          obj.UseCancellationToken(CancellationToken.None);
        }
      }
      finally { if (!disposed) SetUploadStreamGuard.Release(); }
    }
    

    /// <summary>
    /// Initiates a multipart upload and returns an upload ID.
    /// </summary>
    public async Task<string> StartMultipartUploadAsync(string objectName, CancellationToken cancellationToken = default) {
      RTKCheck();
      if (!disposed) await StartMultipartUploadGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.UseCancellationToken(cancellationToken);
          // The upload ID comes straight from the inner call. Both finally blocks still run after
          // the awaited result is produced and before it reaches the caller.
          return await obj.StartMultipartUploadAsync(objectName);
        }
        catch (CodecException _e) {
          CodecException e = (CodecException)_e;
          CheckCancelException(e);
          throw new CloudStorageException(e, "IBMStorage");
        } finally {
          obj.UseCancellationToken(CancellationToken.None);
        }
      }
      finally { if (!disposed) StartMultipartUploadGuard.Release(); }
    }
    

    /// <summary>
    /// Upload a part of a multipart upload.
    /// </summary>
    public async Task UploadPartAsync(string objectName, int partNumber, string uploadId, CancellationToken cancellationToken = default) {
      RTKCheck();
      if (!disposed) await UploadPartGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.UseCancellationToken(cancellationToken);
          // The part number and upload ID pass through unchanged. The upload ID is the one
          // returned by StartMultipartUploadAsync for the same object.
          await obj.UploadPartAsync(objectName, partNumber, uploadId);
        }
        catch (CodecException _e) {
          CodecException e = (CodecException)_e;
          CheckCancelException(e);
          throw new CloudStorageException(e, "IBMStorage");
        } finally {
          obj.UseCancellationToken(CancellationToken.None);
        }
      }
      finally { if (!disposed) UploadPartGuard.Release(); }
    }
    

    /// <summary>
    /// Resets the request headers.
    /// </summary>
    public async Task ResetHeadersAsync(CancellationToken cancellationToken = default) {
      RTKCheck();
      if (!disposed) await ResetHeadersGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.UseCancellationToken(cancellationToken);
          await obj.ResetHeadersAsync();
        }
        catch (CodecException _e) {
          CodecException e = (CodecException)_e;
          CheckCancelException(e);
          throw new CloudStorageException(e, "IBMStorage");
        } finally {
          obj.UseCancellationToken(CancellationToken.None);
        }
      }
      finally { if (!disposed) ResetHeadersGuard.Release(); }
    }
    

    /// <summary>
    /// Update an object's Access Control List.
    /// </summary>
    public async Task UpdateObjectACLAsync(string objectName, CancellationToken cancellationToken = default) {
      RTKCheck();
      if (!disposed) await UpdateObjectACLGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.UseCancellationToken(cancellationToken);
          // The object ACL update maps to the inner SetObjectAclAsync; the bucket variant below
          // takes no object name.
          await obj.SetObjectAclAsync(objectName);
        }
        catch (CodecException _e) {
          CodecException e = (CodecException)_e;
          CheckCancelException(e);
          throw new CloudStorageException(e, "IBMStorage");
        } finally {
          obj.UseCancellationToken(CancellationToken.None);
        }
      }
      finally { if (!disposed) UpdateObjectACLGuard.Release(); }
    }
    

    /// <summary>
    /// Update a bucket's Access Control List.
    /// </summary>
    public async Task UpdateBucketACLAsync(CancellationToken cancellationToken = default) {
      RTKCheck();
      if (!disposed) await UpdateBucketACLGuard.WaitAsync(cancellationToken);
      try {
        try {
          obj.UseCancellationToken(cancellationToken);
          await obj.SetBucketAclAsync();
        }
        catch (CodecException _e) {
          CodecException e = (CodecException)_e;
          CheckCancelException(e);
          throw new CloudStorageException(e, "IBMStorage");
        } finally {
          obj.UseCancellationToken(CancellationToken.None);
        }
      }
      finally { if (!disposed) UpdateBucketACLGuard.Release(); }
    }    
    
  }

  /// <summary>
  /// Supplies the component's license, preferring a saved runtime key and falling back to
  /// `LicenseHelper` when none is found.
  /// </summary>
  internal sealed class IBMStorageExtraValues : LicenseProvider {

    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      LicenseKey cs = null;
      // Without a context no lookup is possible, and this is the only path that returns null.
      if (context == null) return null;

      if (context.UsageMode == LicenseUsageMode.Runtime) {

        string text = null;
        try {
          // A SecurityException is swallowed, leaving `text` null so the method falls through to
          // the helper path.
          text = context.GetSavedLicenseKey(type, null);
        } catch (System.Security.SecurityException) {
        }

        if (text != null) {
          // The key bytes are the saved text in the default encoding plus a trailing NUL
          // character. The same text is copied onto the instance, which the cast assumes is an
          // IBMStorage.
          cs = new LicenseKey(System.Text.Encoding.Default.GetBytes(text + "\0"));
          IBMStorage c = (IBMStorage)instance;
          c.RuntimeLicense = text;
        }

        // At runtime a saved key returns immediately and the helper is never consulted.
        if (cs != null) return cs;
      }

      if (cs == null) {
        string key = null;
        int deploymentExpiration = 0;
        try {
          // Any exception from the helper is ignored and leaves `key` null, so nothing is saved.
          key = LicenseHelper.F(79, type, ref deploymentExpiration);
        } catch (Exception) {
        }

        // Saving the key lets a later runtime lookup at the GetSavedLicenseKey call find it.
        if (key != null) context.SetSavedLicenseKey(type, key);
      }

      // Every path that reaches here returns a LicenseKey built from null rather than null itself,
      // including after a successful save.
      return new LicenseKey(null);
    }

  }
}
