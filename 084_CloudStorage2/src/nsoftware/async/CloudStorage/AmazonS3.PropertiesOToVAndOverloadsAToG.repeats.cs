using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class AmazonS3 {
    /// <summary>
    /// This is async, and the result is awaited instead of returning the Task directly. The await
    /// rethrows a faulted task's CodecException inside this try, so the catch below can wrap it.
    /// </summary>
    public async System.Threading.Tasks.Task AbortMultipartUpload(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken) {
        try {
            // The token is checked only before Task.Run starts the delegate. If it is already
            // cancelled, the task ends as cancelled and the await throws a cancellation exception
            // that is not wrapped. Once obj's call is running, cancelling does not stop it.
            await Task.Run(() => obj.AbortMultipartUpload(objectName, uploadId), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            // Only a CodecException raised inside the delegate reaches this handler. All the async
            // methods below follow the same pattern.
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task AddMetadata(string name, string value, System.Threading.CancellationToken cancellationToken) {
        try {
            // The call runs on a thread-pool thread. Nothing in this wrapper serializes concurrent
            // calls on the same obj, so overlapping awaits share its state.
            await Task.Run(() => obj.AddMetadata(name, value), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task AddQueryParam(string name, string value, System.Threading.CancellationToken cancellationToken) {
        try {
            // Because it goes through Task.Run, adding a parameter is asynchronous too. A request
            // started before this await completes may not include the parameter.
            await Task.Run(() => obj.AddQueryParam(name, value), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task AppendObject(string objectName, System.Threading.CancellationToken cancellationToken) {
        try {
            // The content that gets appended comes from obj's own state, since only the object
            // name is passed here.
            await Task.Run(() => obj.AppendObject(objectName), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task<bool> BucketExists(System.Threading.CancellationToken cancellationToken) {
        try {
            // The bool from obj is returned as is. A cancelled or faulted task never yields false;
            // it throws instead.
            return await Task.Run(() => obj.BucketExists(), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task<bool> CheckVersioningEnabled(System.Threading.CancellationToken cancellationToken) {
        try {
            // This returns true for both the versioned and suspended states, as the summary says,
            // so it cannot tell the two apart.
            return await Task.Run(() => obj.CheckVersioningEnabled(), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task CompleteMultipartUpload(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken) {
        try {
            // uploadId must refer to the same upload used for its parts. This wrapper does not
            // check it.
            await Task.Run(() => obj.CompleteMultipartUpload(objectName, uploadId), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task<string> Config(string configurationString, System.Threading.CancellationToken cancellationToken) {
        try {
            // The same call both sets and reads settings. The string result is passed back
            // unchanged.
            return await Task.Run(() => obj.Config(configurationString), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task CopyObject(string srcObjectName, string destBucket, string destObjectName, System.Threading.CancellationToken cancellationToken) {
        try {
            await Task.Run(() => obj.CopyObject(srcObjectName, destBucket, destObjectName), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, System.Threading.CancellationToken cancellationToken) {
        try {
            // destPartNumber is passed as given, without a range check here.
            await Task.Run(() => obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task CreateBucket(System.Threading.CancellationToken cancellationToken) {
        try {
            await Task.Run(() => obj.CreateBucket(), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task CreateObject(string objectName, System.Threading.CancellationToken cancellationToken) {
        try {
            await Task.Run(() => obj.CreateObject(objectName), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task DeleteBucket(System.Threading.CancellationToken cancellationToken) {
        try {
            await Task.Run(() => obj.DeleteBucket(), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task DeleteObject(string objectName, System.Threading.CancellationToken cancellationToken) {
        try {
            await Task.Run(() => obj.DeleteObject(objectName), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task DisableVersioning(System.Threading.CancellationToken cancellationToken) {
        try {
            await Task.Run(() => obj.DisableVersioning(), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task DoEvents(System.Threading.CancellationToken cancellationToken) {
        try {
            // The TransferEngine cast is done inside the delegate. A failed cast therefore faults
            // the task with InvalidCastException, which is not wrapped. Events are also processed
            // on a pool thread, not on the caller's thread.
            await Task.Run(() => ((CloudStorage2.TransferEngine)obj).DoEvents(), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task EnableVersioning(System.Threading.CancellationToken cancellationToken) {
        try {
            await Task.Run(() => obj.EnableVersioning(), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task<string> GetBucketLocation(System.Threading.CancellationToken cancellationToken) {
        try {
            return await Task.Run(() => obj.GetBucketLocation(), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task<string> GetLink(string objectName, int expires, System.Threading.CancellationToken cancellationToken) {
        try {
            // expires is forwarded as an int with no validation. The resulting link is built by
            // obj and returned unchanged.
            return await Task.Run(() => obj.GetLink(objectName, expires), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

    public async System.Threading.Tasks.Task GetObject(string objectName, System.Threading.CancellationToken cancellationToken) {
        try {
            // Whether an existing local file is replaced depends on Overwrite. StartByte and Range
            // also live in obj's state and can affect this call.
            await Task.Run(() => obj.GetObject(objectName), cancellationToken);
        } catch (CloudStorage2.CodecException ex) {
            throw new CloudStorageException(ex, "AmazonS3");
        }
    }

  }
}
