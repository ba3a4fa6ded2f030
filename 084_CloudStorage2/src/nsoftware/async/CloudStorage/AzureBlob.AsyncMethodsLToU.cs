/*
 * Async wrappers that pass a set of blob operations on to the inner object `obj`, one method per
 * operation, all built on the same pattern. Each method first runs RTKCheck. Unless the component
 * is disposed, it then waits on a guard kept for that method alone, so two calls to the same
 * method never overlap, though different methods have separate guards. The caller's token is set
 * as `obj`'s default cancellation token for the length of the inner call. A CodecException from
 * the inner call goes through CheckCancelException and is then rethrown wrapped in a
 * CloudStorageException tagged "AzureBlob".
 */
using System;
using System.ComponentModel;
using CloudStorage2;
using System.Threading.Tasks;
using System.Threading;

namespace nsoftware.@async.CloudStorage
{
    public partial class AzureBlob: System.ComponentModel.Component, IAsyncComponent, IProgressEvents, ISslEvents
    {
        /// <summary>
        /// Returns the string that `obj.PutBlockAsync` produces for this block and id, unchanged.
        /// All the other methods in this class return a plain Task.
        /// </summary>
        public async Task<string> PutBlockAsync(string blockBlob, string blockId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Becomes true only once the guard wait has finished. A wait that is cancelled or
            // throws therefore leaves `finally` with nothing to release and no token to reset.
            Boolean mustRelease = false;
            // Runs before the try block, so anything it throws passes out as is, without the
            // CloudStorageException wrapping.
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    // The wait itself honours the caller's token. If the token is cancelled while
                    // the call is queued, the exception from the wait is not a CodecException and
                    // so is not wrapped.
                    await PutBlockGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                // The inner call takes no token argument, so cancellation reaches it only through
                // this default on `obj`. The token is set after the guard is held, so a queued
                // call does not replace the token of the call running ahead of it.
                obj.SetDefaultCancellationToken(cancellationToken);
                // With the component disposed, no guard is taken and the call goes straight to
                // `obj`.
                return await obj.PutBlockAsync(blockBlob, blockId);
            }
            catch (CodecException e)
            {
                // Called before wrapping, so a CodecException that stands for cancellation can be
                // handled there before the generic CloudStorageException is built.
                CheckCancelException(e);
                // The original CodecException is carried inside the new exception together with
                // the "AzureBlob" component name.
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                // Restores `obj` to no default token, so a later call cannot be cancelled by this
                // caller's token. Because this is tied to `mustRelease`, it happens only on paths
                // where the guard was taken.
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                // The disposed flag is checked again here, so a component disposed while the call
                // ran does not touch its guard.
                if (!disposed) if (mustRelease) PutBlockGuard.Release();
            }
        }

        /// <summary>
        /// Same pattern as PutBlockAsync with its own guard; the block list string is passed on
        /// unchanged and there is no result.
        /// </summary>
        public async Task PutBlockListAsync(string blockBlob, string blockList, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await PutBlockListGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                await obj.PutBlockListAsync(blockBlob, blockList);
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) PutBlockListGuard.Release();
            }
        }

        /// <summary>
        /// Passes the page blob name and the long write offset to `obj` as they are. This method
        /// does no range or alignment check on the offset itself.
        /// </summary>
        public async Task PutPagesAsync(string pageBlob, long writeOffset, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await PutPagesGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                await obj.PutPagesAsync(pageBlob, writeOffset);
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) PutPagesGuard.Release();
            }
        }

        /// <summary>
        /// Only the page blob name is passed; the call returns nothing, so any page ranges found
        /// are not returned from this method.
        /// </summary>
        public async Task ListPageRangesAsync(string pageBlob, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await ListPageRangesGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                await obj.ListPageRangesAsync(pageBlob);
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) ListPageRangesGuard.Release();
            }
        }

        /// <summary>
        /// Takes no arguments beyond the token; it still waits on its own ResetGuard and sets the
        /// default token like the other operations.
        /// </summary>
        public async Task ResetAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await ResetGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                await obj.ResetAsync();
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) ResetGuard.Release();
            }
        }

        /// <summary>
        /// The HTTP method, blob and request body strings are forwarded to `obj` without any checks
        /// here.
        /// </summary>
        public async Task SendCustomRequestAsync(string httpMethod, string blob, string requestBody, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await SendCustomRequestGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                await obj.SendCustomRequestAsync(httpMethod, blob, requestBody);
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) SendCustomRequestGuard.Release();
            }
        }

        /// <summary>
        /// The access level arrives as an int and is handed on with no range check in this method.
        /// </summary>
        public async Task SetContainerACLAsync(int publicAccess, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await SetContainerACLGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                // Awaits `obj.SetContainerACL`, a name without the Async suffix, whose result is
                // awaited the same way as the other inner calls.
                await obj.SetContainerACL(publicAccess);
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) SetContainerACLGuard.Release();
            }
        }

        /// <summary>
        /// The caller's stream is cast to ContentStream before it is handed on.
        /// </summary>
        public async Task SetDownloadStreamAsync(System.IO.Stream downloadStream, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await SetDownloadStreamGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                // The download stream is passed to `obj`'s input stream setter; the upload method
                // below uses the output stream setter.
                await obj.SetInputStreamAsync((ContentStream)downloadStream);
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) SetDownloadStreamGuard.Release();
            }
        }

        /// <summary>
        /// Mirrors SetDownloadStreamAsync with its own guard: the stream is cast to ContentStream
        /// and given to `obj`.
        /// </summary>
        public async Task SetUploadStreamAsync(System.IO.Stream uploadStream, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await SetUploadStreamGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                // The upload stream goes to the output stream setter on `obj`.
                await obj.SetOutputStreamAsync((ContentStream)uploadStream);
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) SetUploadStreamGuard.Release();
            }
        }
        /// <summary>
        /// The last wrapper; it follows the same guard, default token and exception wrapping steps
        /// for a single blob name.
        /// </summary>
        public async Task UndeleteBlobAsync(string blob, CancellationToken cancellationToken = default(CancellationToken))
        {
            Boolean mustRelease = false;
            RTKCheck();
            try
            {
                if (!disposed)
                {
                    await UndeleteBlobGuard.WaitAsync(cancellationToken);
                    mustRelease = true;
                }
                obj.SetDefaultCancellationToken(cancellationToken);
                // Like SetContainerACL, the inner method has no Async suffix but its result is
                // awaited.
                await obj.UndeleteBlob(blob);
            }
            catch (CodecException e)
            {
                CheckCancelException(e);
                throw new CloudStorageException(e, "AzureBlob");
            }
            finally
            {
                if (mustRelease) obj.SetDefaultCancellationToken(CancellationToken.None);
                if (!disposed) if (mustRelease) UndeleteBlobGuard.Release();
            }
        }
    }
}
