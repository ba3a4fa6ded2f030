using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class S3 {
        /// <summary>This method is the asynchronous version of <see cref="DeleteObject" />.</summary>
        ///<param name="objectName">The name of the object to delete.</param>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task DeleteObjectAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            // Deletion waits on GetObjectGuard rather than a guard named for itself. It is
            // therefore serialized with every other operation that takes GetObjectGuard, not only
            // with other deletes.
            if (!disposed) await GetObjectGuard.WaitAsync(cancellationToken);
            try {
                obj.e(cancellationToken);
                await obj.oS(objectName);
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.e(System.Threading.CancellationToken.None);
                if (!disposed) GetObjectGuard.Release();
            }
        }

  }
}
