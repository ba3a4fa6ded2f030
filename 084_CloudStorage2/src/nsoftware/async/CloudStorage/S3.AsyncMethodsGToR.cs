using System;
using System.Threading;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
    public partial class S3 : System.ComponentModel.Component, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
        /// <summary>This method is the asynchronous version of <see cref="GetLink" />.</summary>
        ///<param name="objectName">The name of the object for which to create the link.</param>
        ///<param name="expires">Indicates number of seconds that the link is valid for.</param>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task<string> GetLinkAsync(string objectName, int expires, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            // The guard is awaited outside the try block. If the token is cancelled while waiting,
            // WaitAsync throws before the finally block is entered, so Release is never called for
            // a slot that was never taken. The wait is skipped once disposed, so a call after
            // disposal runs without serialization.
            if (!disposed) await GetLinkGuard.WaitAsync(cancellationToken);
            try {
                // The token is handed to the inner object only after the guard is held. This way
                // it cannot replace the token of a call that is still running under the same
                // guard.
                obj.UseCancellationToken(cancellationToken);
                string link;
                // The link expiry is passed through in seconds. For example, 3600 gives a link
                // valid for one hour from when it is made.
                link = await obj.GetLinkAsync(objectName, expires);
                return link;
            } catch (CodecException ext) {
                // This runs before wrapping, so a failure caused by cancellation can surface
                // differently from an ordinary CloudStorageException.
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                // The token is cleared back to None on every exit path. Otherwise a later call, or
                // work started outside these async methods, could still observe this call's token.
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                // This mirrors the disposed check made before the wait. It must stay paired with
                // that check so Release only follows a wait that happened.
                if (!disposed) GetLinkGuard.Release();
            }
        }



        /// <summary>This method is the asynchronous version of <see cref="GetObjectInfo" />.</summary>
        ///<param name="objectName">The name of the object for which to request information.</param>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task GetObjectInfoAsync(string objectName, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            // Each operation has its own guard. Two different operations can run at the same time
            // against the same inner object; only repeated calls of the same kind wait for one
            // another.
            if (!disposed) await GetObjectInfoGuard.WaitAsync(cancellationToken);
            try {
                obj.UseCancellationToken(cancellationToken);
                await obj.GetObjectInfoAsync(objectName);
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (!disposed) GetObjectInfoGuard.Release();
            }
        }

        /// <summary>This method is the asynchronous version of <see cref="ListBuckets" />.</summary>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task ListBucketsAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            // This has the same guard and token pattern as above. Keep the wait before try and the
            // reset and release in finally, so a cancelled wait never releases the guard.
            if (!disposed) await ListBucketsGuard.WaitAsync(cancellationToken);
            try {
                obj.UseCancellationToken(cancellationToken);
                await obj.ListBucketsAsync();
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (!disposed) ListBucketsGuard.Release();
            }
        }

        /// <summary>This method is the asynchronous version of <see cref="ListMultipartUploads" />.</summary>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task ListMultipartUploadsAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            if (!disposed) await ListMultipartUploadsGuard.WaitAsync(cancellationToken);
            try {
                obj.UseCancellationToken(cancellationToken);
                await obj.ListMultipartUploadsAsync();
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (!disposed) ListMultipartUploadsGuard.Release();
            }
        }

        /// <summary>This method is the asynchronous version of <see cref="ListObjects" />.</summary>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task ListObjectsAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            if (!disposed) await ListObjectsGuard.WaitAsync(cancellationToken);
            try {
                obj.UseCancellationToken(cancellationToken);
                await obj.ListObjects();
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (!disposed) ListObjectsGuard.Release();
            }
        }

        /// <summary>This method is the asynchronous version of <see cref="ListVersions" />.</summary>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task ListVersionsAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            if (!disposed) await ListVersionsGuard.WaitAsync(cancellationToken);
            try {
                obj.UseCancellationToken(cancellationToken);
                await obj.ListVersionsAsync();
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (!disposed) ListVersionsGuard.Release();
            }
        }

        /// <summary>This method is the asynchronous version of <see cref="Reset" />.</summary>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task ResetAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            // Reset is serialized only against other Reset calls. Operations holding other guards
            // are not blocked by it.
            if (!disposed) await ResetGuard.WaitAsync(cancellationToken);
            try {
                obj.UseCancellationToken(cancellationToken);
                await obj.ResetListingAsync();
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (!disposed) ResetGuard.Release();
            }
        }

        /// <summary>This method is the asynchronous version of <see cref="ResetHeaders" />.</summary>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task ResetHeadersAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            if (!disposed) await ResetHeadersGuard.WaitAsync(cancellationToken);
            try {
                obj.UseCancellationToken(cancellationToken);
                await obj.ResetHeadersAsync();
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (!disposed) ResetHeadersGuard.Release();
            }
        }

        /// <summary>This method is the asynchronous version of <see cref="Interrupt" />.</summary>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task InterruptAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            // Interrupt waits only on its own guard. A running operation under another guard
            // therefore does not delay it.
            if (!disposed) await InterruptGuard.WaitAsync(cancellationToken);
            try {
                // The interrupt itself receives this token, so cancelling it stops the interrupt
                // request rather than the work being interrupted.
                obj.UseCancellationToken(cancellationToken);
                await obj.InterruptListingAsync();
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (!disposed) InterruptGuard.Release();
            }
        }

        /// <summary>This method is the asynchronous version of <see cref="ListParts" />.</summary>
        ///<param name="objectName">The path of the file part being uploaded or downloaded.</param>
        ///<param name="uploadId">The upload identifier of the part being uploaded.</param>
        ///<param name="cancellationToken">The token to monitor cancellation requests to the async task.</param>
        public async System.Threading.Tasks.Task ListPartsAsync(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            // The object name and upload identifier are passed through together to list the parts
            // of that pending upload.
            if (!disposed) await ListPartsGuard.WaitAsync(cancellationToken);
            try {
                obj.UseCancellationToken(cancellationToken);
                await obj.ListPartsAsync(objectName, uploadId);
            } catch (CodecException ext) {
                CheckCancelException(ext);
                throw new CloudStorageException(ext, "S3");
            } finally {
                obj.UseCancellationToken(System.Threading.CancellationToken.None);
                // The guard is released last, after the token is cleared. This ensures the next
                // waiting caller sets its token on an inner object that no longer carries this
                // one.
                if (!disposed) ListPartsGuard.Release();
            }
        }
    }
}
