using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class AmazonS3 {
        ///<summary>
        /// This method enables versioning on the S3 bucket.
        ///</summary>
        public async Task EnableVersioning(CancellationToken cancellationToken = default) {
            RTKCheck();
            try {
                // Enable and Disable use separate gates. One of each can run at the same time, so
                // their order on the same bucket is not fixed by this class.
                if (!disposed) await EnableVersioningGuard.WaitAsync(cancellationToken);
                try {
                    obj.e(cancellationToken);
                    await obj.jhv().ConfigureAwait(false);
                } finally {
                    obj.e(CancellationToken.None);
                    if (!disposed) EnableVersioningGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }

  }
}
