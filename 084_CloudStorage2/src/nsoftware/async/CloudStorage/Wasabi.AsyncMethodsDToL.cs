using System;
using System.ComponentModel;

using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  /// The Cloud Storage Component exposing Wasabi connectivity as a .NET component.
  /// </summary>
  public partial class Wasabi  : System.ComponentModel.Component, IStorageProvider2, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
    /// <summary>
    /// Deletes objectName through obj while holding DeleteObjectGuard. Each private method in this
    /// file follows the same sequence: RTKCheck, wait on a guard, store the token on obj, await one
    /// call on obj, convert CodecException, reset the token, and release the guard. The methods
    /// differ only in the guard and the call.
    /// </summary>
    private async System.Threading.Tasks.Task DeleteObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      // The wait is outside the try, so a cancelled wait throws before the finally block can run,
      // and a guard that was never acquired is not released. Once the component is disposed, the
      // wait is skipped altogether.
      if (!disposed) await DeleteObjectGuard.WaitAsync(cancellationToken);
      try {
        // The token is not passed as an argument. It is stored on the shared obj property for the
        // length of the call, and the guard is held while it is set.
        obj.CancellationToken = cancellationToken;
        await obj.DeleteObjectAsync(objectName);
      } catch (CodecException ex) {
        // A CodecException is first handed to CheckCancelException. If that call returns, a
        // CloudStorageException is thrown, built from the original exception and the name
        // "Wasabi". Exceptions of any other type are not caught here and propagate unchanged.
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        // This reset runs on success and on failure, so a token from this call never stays on obj
        // for a later call.
        obj.CancellationToken = System.Threading.CancellationToken.None;
        // The release depends on the same disposed check that guarded the wait above.
        if (!disposed) DeleteObjectGuard.Release();
      }
    }

    /// <summary>
    /// Deletes a specified object.
    /// </summary>
    public System.Threading.Tasks.Task DeleteObjectAsync(string objectName) => DeleteObjectAsync(objectName, System.Threading.CancellationToken.None);

    /// <summary>
    /// Uses the same guarded sequence as DeleteObjectAsync with DisableVersioningGuard. It takes no
    /// arguments and returns no value.
    /// </summary>
    private async System.Threading.Tasks.Task DisableVersioningAsync(System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await DisableVersioningGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        await obj.DisableVersioningAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) DisableVersioningGuard.Release();
      }
    }

    /// <summary>
    /// Disables versioning on the selected bucket.
    /// </summary>
    public System.Threading.Tasks.Task DisableVersioningAsync() => DisableVersioningAsync(System.Threading.CancellationToken.None);

    /// <summary>
    /// Awaits obj.YieldAsync under DoEventsGuard. The public overload below passes
    /// CancellationToken.None, so a caller of that overload cannot cancel the wait or the yield.
    /// </summary>
    private async System.Threading.Tasks.Task DoEventsAsync(System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await DoEventsGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        await obj.YieldAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) DoEventsGuard.Release();
      }
    }

    /// <summary>
    /// Processes events from the internal message queue.
    /// </summary>
    public System.Threading.Tasks.Task DoEventsAsync() => DoEventsAsync(System.Threading.CancellationToken.None);

    /// <summary>
    /// Mirrors DisableVersioningAsync, but uses EnableVersioningGuard and
    /// obj.EnableVersioningAsync.
    /// </summary>
    private async System.Threading.Tasks.Task EnableVersioningAsync(System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await EnableVersioningGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        await obj.EnableVersioningAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) EnableVersioningGuard.Release();
      }
    }

    /// <summary>
    /// Enables versioning on the selected bucket.
    /// </summary>
    public System.Threading.Tasks.Task EnableVersioningAsync() => EnableVersioningAsync(System.Threading.CancellationToken.None);

    private async System.Threading.Tasks.Task<string> GetBucketLocationAsync(System.Threading.CancellationToken cancellationToken) {
      string result;
      RTKCheck();
      // If the token is cancelled here, the method throws before obj.CancellationToken is set, and
      // the guard stays untouched.
      if (!disposed) await GetBucketLocationGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        string location = await obj.GetBucketLocationAsync();
        result = location;
        // The return happens inside the try, so the finally block still resets the token and
        // releases the guard before the returned task completes with the location string.
        return result;
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) GetBucketLocationGuard.Release();
      }
    }

    /// <summary>
    /// Get the location/region of the bucket.
    /// </summary>
    public System.Threading.Tasks.Task<string> GetBucketLocationAsync() => GetBucketLocationAsync(System.Threading.CancellationToken.None);

    /// <summary>
    /// obj.GetComplianceSettings has no Async suffix but is awaited like the other calls. Its
    /// result is not kept, so this method's task carries no value.
    /// </summary>
    private async System.Threading.Tasks.Task GetComplianceSettingsAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await GetComplianceGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        // The guard used here is GetComplianceGuard, whose name does not follow the method-name
        // pattern of the other guards.
        await obj.GetComplianceSettings(objectName);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) GetComplianceGuard.Release();
      }
    }

    /// <summary>
    /// Get the compliance settings for an object.
    /// </summary>
    public System.Threading.Tasks.Task GetComplianceSettingsAsync(string objectName) => GetComplianceSettingsAsync(objectName, System.Threading.CancellationToken.None);

    /// <summary>
    /// The expires value is passed to obj.GetLinkAsync without a range check, so zero or negative values
    /// reach it as given.
    /// </summary>
    private async System.Threading.Tasks.Task<string> GetLinkAsync(string objectName, int expires, System.Threading.CancellationToken cancellationToken) {
      string result;
      RTKCheck();
      // A separate GetLinkGuard serializes link generation on the same terms as the other
      // operations.
      if (!disposed) await GetLinkGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        // objectName reaches obj unaltered, and the link string obj returns becomes the task
        // result unchanged.
        string retVal = await obj.GetLinkAsync(objectName, expires);
        result = retVal;
        return result;
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) GetLinkGuard.Release();
      }
    }

    /// <summary>
    /// Generates an expiring download link for a selected object.
    /// </summary>
    public System.Threading.Tasks.Task<string> GetLinkAsync(string objectName, int expires) => GetLinkAsync(objectName, expires, System.Threading.CancellationToken.None);

    /// <summary>
    /// Returns no value. The object data fetched by obj.GetObjectAsync is not returned through this
    /// Task.
    /// </summary>
    private async System.Threading.Tasks.Task GetObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await GetObjectGuard.WaitAsync(cancellationToken);
      try {
        // As in the other methods, cancellation reaches obj only through this property, which is
        // cleared again in the finally block.
        obj.CancellationToken = cancellationToken;
        await obj.GetObjectAsync(objectName);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) GetObjectGuard.Release();
      }
    }

    /// <summary>
    /// Retrieves a selected object.
    /// </summary>
    public System.Threading.Tasks.Task GetObjectAsync(string objectName) => GetObjectAsync(objectName, System.Threading.CancellationToken.None);

    /// <summary>
    /// Returns no value. The metadata fetched by obj.GetObjectInfoAsync is not returned through this
    /// Task.
    /// </summary>
    private async System.Threading.Tasks.Task GetObjectInfoAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      // Waits on GetObjectInfoGuard, not GetObjectGuard, so it follows the same sequence under a
      // separately named guard.
      if (!disposed) await GetObjectInfoGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        await obj.GetObjectInfoAsync(objectName);
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) GetObjectInfoGuard.Release();
      }
    }

    /// <summary>
    /// Retrieves object metadata for a selected file without requesting the file itself.
    /// </summary>
    public System.Threading.Tasks.Task GetObjectInfoAsync(string objectName) => GetObjectInfoAsync(objectName, System.Threading.CancellationToken.None);

    /// <summary>
    /// Waits only on InterruptGuard before calling obj.InterruptListingAsync. It does not wait on
    /// any other guard named in this file.
    /// </summary>
    private async System.Threading.Tasks.Task InterruptAsync(System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      if (!disposed) await InterruptGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        // The call made is obj.InterruptListingAsync, and its completion is awaited before the
        // token reset and guard release run.
        await obj.InterruptListingAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) InterruptGuard.Release();
      }
    }

    /// <summary>
    /// Interrupts the current method.
    /// </summary>
    public System.Threading.Tasks.Task InterruptAsync() => InterruptAsync(System.Threading.CancellationToken.None);

    /// <summary>
    /// Returns no value. The bucket list from obj.ListBucketsAsync is not returned through this Task.
    /// </summary>
    private async System.Threading.Tasks.Task ListBucketsAsync(System.Threading.CancellationToken cancellationToken) {
      RTKCheck();
      // ListBucketsGuard follows the same rule: a cancelled wait throws here, before
      // obj.CancellationToken is touched and without a matching release.
      if (!disposed) await ListBucketsGuard.WaitAsync(cancellationToken);
      try {
        obj.CancellationToken = cancellationToken;
        // The awaited call yields no value here, so completion of this task signals only that
        // obj.ListBucketsAsync finished without an exception escaping.
        await obj.ListBucketsAsync();
      } catch (CodecException ex) {
        CheckCancelException(ex);
        throw new CloudStorageException(ex, "Wasabi");
      } finally {
        obj.CancellationToken = System.Threading.CancellationToken.None;
        if (!disposed) ListBucketsGuard.Release();
      }
    }

    /// <summary>
    /// Lists all buckets.
    /// </summary>
    public System.Threading.Tasks.Task ListBucketsAsync() => ListBucketsAsync(System.Threading.CancellationToken.None);
  }
}
