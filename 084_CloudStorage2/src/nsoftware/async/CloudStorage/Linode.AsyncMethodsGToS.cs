/*
 * Wraps a set of operations on the shared obj in private async methods that all follow one
 * pattern. Each one runs RTKCheck where present, waits on a guard that belongs to that method
 * unless the component is disposed, and hands the caller's token to obj. It then awaits the
 * matching obj call. A CodecException goes through CheckCancelException and is rethrown as
 * CloudStorageException tagged "Linode". The finally block clears obj's token back to
 * CancellationToken.None and then releases the guard, and it does both only when the guard was
 * actually taken.
 */
namespace nsoftware.@async.CloudStorage
{
    using nsoftware;
    using System;
    using System.Threading.Tasks;
    using System.Threading;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using CloudStorage2;

    /// <summary>
    ///   The Linode Component.
    /// </summary>
    public partial class Linode : Component, IChunkSink, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents
    {
        /// <summary>
        /// objectName reaches obj without any check here, and the method returns a plain Task, so
        /// no object information comes back through its return value.
        /// </summary>
        private async Task GetObjectInfoAsync(string objectName, CancellationToken cancellationToken)
        {
            RTKCheck();
            // guardTaken stays false when the component is disposed or when the wait throws, and
            // the finally block relies on it so that no call releases a guard it never held.
            bool guardTaken = false;
            try
            {
                // After disposal the wait is skipped entirely, so the call goes on to obj without
                // holding GetObjectInfoGuard.
                if (!disposed)
                {
                    // If this wait throws, for example on cancellation, guardTaken is never set,
                    // so the finally block neither clears obj's token nor releases the guard; an
                    // exception that is not a CodecException passes to the caller unwrapped.
                    await GetObjectInfoGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                // The token is set on obj only after the guard is held, so another caller of this
                // same method cannot replace it while this call is running.
                obj.UseCancellationToken(cancellationToken);
                await obj.GetObjectInfoAsync(objectName);
            }
            catch (CodecException ex)
            {
                // CheckCancelException sees the codec error first, and only if it returns is the
                // error wrapped, so callers get one exception type carrying the component name.
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                // Once the guard is held, the token is reset to None on every exit path, including
                // failure and cancellation, so a later call never sees a token that belongs to a
                // finished call.
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                // The guard is released only when it was taken and not disposed, which matches the
                // skipped or cancelled wait above.
                if (!disposed && guardTaken)
                    GetObjectInfoGuard.Release();
            }
        }

        /// <summary>
        /// InterruptAsync uses its own InterruptGuard rather than any listing guard, so it can
        /// enter while a listing call still holds ListObjectsGuard, ListBucketsGuard or another
        /// guard.
        /// </summary>
        private async Task InterruptAsync(CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await InterruptGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                // The call reaches obj as InterruptListingAsync and runs under the token that was
                // set on the previous line.
                await obj.InterruptListingAsync();
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                // Cleanup follows the same order as the other methods: the token is cleared first
                // and the guard released second, so obj is back to CancellationToken.None before
                // the next waiter on InterruptGuard proceeds.
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    InterruptGuard.Release();
            }
        }

        /// <summary>
        /// ListBucketsAsync takes only a token and passes no arguments to obj.ListBucketsAsync.
        /// </summary>
        private async Task ListBucketsAsync(CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await ListBucketsGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                await obj.ListBucketsAsync();
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    ListBucketsGuard.Release();
            }
        }

        /// <summary>
        /// ListMultipartUploadsAsync passes only the token, and ListMultipartUploadsGuard keeps two
        /// calls to this method from setting obj's token at the same moment.
        /// </summary>
        private async Task ListMultipartUploadsAsync(CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await ListMultipartUploadsGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                await obj.ListMultipartUploadsAsync();
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    ListMultipartUploadsGuard.Release();
            }
        }

        private async Task ListObjectsAsync(CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await ListObjectsGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                // obj.ListObjects has no Async suffix, but it is awaited, so it must return an
                // awaitable. Its failures still go through the same CodecException handler.
                await obj.ListObjects();
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    ListObjectsGuard.Release();
            }
        }

        /// <summary>
        /// objectName and uploadId are forwarded in that order without checks, so a null or empty
        /// value reaches obj unchanged.
        /// </summary>
        private async Task ListPartsAsync(string objectName, string uploadId, CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await ListPartsGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                await obj.ListPartsAsync(objectName, uploadId);
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    ListPartsGuard.Release();
            }
        }

        /// <summary>
        /// ListVersionsAsync follows the same guard, token and cleanup sequence as
        /// ListObjectsAsync, but it uses the separate ListVersionsGuard.
        /// </summary>
        private async Task ListVersionsAsync(CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await ListVersionsGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                await obj.ListVersionsAsync();
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    ListVersionsGuard.Release();
            }
        }

        /// <summary>
        /// ResetAsync calls obj.ResetListingAsync under ResetGuard, which is separate from
        /// ResetHeadersGuard, so the two reset methods are not serialized against each other by
        /// these guards.
        /// </summary>
        private async Task ResetAsync(CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await ResetGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                await obj.ResetListingAsync();
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    ResetGuard.Release();
            }
        }

        private async Task ResetHeadersAsync(CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await ResetHeadersGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                // Only the headers reset on obj is awaited here; the listing reset belongs to
                // ResetAsync.
                await obj.ResetHeadersAsync();
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    ResetHeadersGuard.Release();
            }
        }

        /// <summary>
        /// httpMethod, objectName and requestBody are forwarded to obj unchanged; no method name or
        /// body content is checked before the call.
        /// </summary>
        private async Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await SendCustomRequestGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody);
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    SendCustomRequestGuard.Release();
            }
        }

        private async Task SetDownloadStreamAsync(Stream downloadStream, CancellationToken cancellationToken)
        {
            RTKCheck();
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await SetDownloadStreamGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                // The Stream parameter is cast to ContentStream. Any other Stream type makes the
                // cast throw InvalidCastException before obj is called. The CodecException handler
                // does not catch that exception, so it reaches the caller unwrapped, while the
                // finally block still clears the token and releases the guard.
                await obj.AttachInputStreamAsync((ContentStream)downloadStream);
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    SetDownloadStreamGuard.Release();
            }
        }

        private async Task SetUploadStreamAsync(Stream uploadStream, CancellationToken cancellationToken)
        {
            bool guardTaken = false;
            try
            {
                if (!disposed)
                {
                    await SetUploadStreamGuard.WaitAsync(cancellationToken);
                    guardTaken = true;
                }

                obj.UseCancellationToken(cancellationToken);
                // The upload stream is cast to CloudStorage2.ContentStream in the same way; a
                // Stream of another type fails at the cast, outside the codec handler, with the
                // same cleanup in finally.
                await obj.AttachOutputStreamAsync((CloudStorage2.ContentStream)uploadStream);
            }
            catch (CodecException ex)
            {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "Linode");
            }
            finally
            {
                // Once SetUploadStreamGuard has been taken, the token is cleared even when
                // attaching the stream fails.
                if (guardTaken) obj.UseCancellationToken(CancellationToken.None);

                if (!disposed && guardTaken)
                    SetUploadStreamGuard.Release();
            }
        }
    
    }
}
