namespace nsoftware.@async.CloudStorage
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using CloudStorage2;

    public partial class Wasabi
    {
        #region _18: ListMultipartUploadsAsync

        /// <summary>
        /// Lists the multipart uploads that are in progress.
        /// </summary>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task ListMultipartUploadsAsync(CancellationToken cancellationToken = default)
        {
            // A disposed object, or a token that is already cancelled, returns a completed task
            // without an exception. The caller cannot tell this from a successful call.
            if (disposed || cancellationToken.IsCancellationRequested) return;

            // The guard lets only one ListMultipartUploads call run at a time. Other kinds of call
            // use their own guards and can overlap with this one. If the token fires during the
            // wait, WaitAsync throws OperationCanceledException before the guard is taken. That is
            // why the try/finally starts only after this line.
            await ListMultipartUploadsGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            // This is read after the guard is acquired. If the object was disposed during the
            // wait, the finally block does not release the guard.
            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                // The token is held on obj, not passed with the request. It stays in effect until
                // the finally block puts it back to None, and that happens even when RTKCheck
                // throws.
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    // ConfigureAwait(false) means the rest of the method does not come back to the
                    // caller's synchronization context. The finally block may run on a thread-pool
                    // thread.
                    await obj.ListMultipartUploadsAsync().ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    // CheckCancelException gets the first look at the error. The generic wrapper
                    // below is thrown only if that call returns normally.
                    CheckCancelException(ex);
                    // Only CodecException is turned into CloudStorageException. Any other
                    // exception reaches the caller unchanged.
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                // Clear the token before releasing the guard. If the release came first, the next
                // waiting call could set its own token and this line would then wipe it. Every
                // method here depends on this order.
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) ListMultipartUploadsGuard.Release();
            }
        }

        #endregion
        #region _18: ListObjectsAsync

        /// <summary>
        /// Lists the objects in a bucket.
        /// </summary>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task ListObjectsAsync(CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            // This serializes ListObjects calls only. A list call and a rename can still be
            // running on obj at the same moment.
            await ListObjectsGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    await obj.ListObjects().ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) ListObjectsGuard.Release();
            }
        }

        #endregion
        #region _18: ListPartsAsync

        /// <summary>
        /// Lists the parts that have been uploaded for a specific multipart upload.
        /// </summary>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="uploadId">The id of the multipart upload.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task ListPartsAsync(string objectName, string uploadId, CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await ListPartsGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    // objectName and uploadId are passed on unchecked. Null or empty values are
                    // handled, or rejected, inside obj.ListPartsAsync.
                    await obj.ListPartsAsync(objectName, uploadId).ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) ListPartsGuard.Release();
            }
        }

        #endregion
        #region _18: ListVersionsAsync

        /// <summary>
        /// Lists all of the versions of an object.
        /// </summary>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task ListVersionsAsync(CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await ListVersionsGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    await obj.ListVersionsAsync().ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) ListVersionsGuard.Release();
            }
        }

        #endregion
        #region _18: RenameBucketAsync

        /// <summary>
        /// Rename an existing bucket.
        /// </summary>
        /// <param name="bucketName">The bucket to rename.</param>
        /// <param name="newName">New name of the bucket.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task RenameBucketAsync(string bucketName, string newName, CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await RenameBucketGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    // bucketName and newName go to obj without any checks here. A failure comes
                    // back as CloudStorageException when obj raises a CodecException.
                    await obj.RenameBucket(bucketName, newName).ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) RenameBucketGuard.Release();
            }
        }

        #endregion
        #region _18: RenameFolderAsync

        /// <summary>
        /// Renames the specified folder.
        /// </summary>
        /// <param name="folderName">The folder to rename.</param>
        /// <param name="newName">The new name of the folder.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task RenameFolderAsync(string folderName, string newName, CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await RenameFolderGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    await obj.RenameFolder(folderName, newName).ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) RenameFolderGuard.Release();
            }
        }

        #endregion
        #region _18: RenameObjectAsync

        /// <summary>
        /// Renames the specified object.
        /// </summary>
        /// <param name="objectName">The object to rename.</param>
        /// <param name="newName">The new name of the object.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task RenameObjectAsync(string objectName, string newName, CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            // Two RenameObjectAsync calls run one after the other. A third call waits here while
            // the first runs and can be cancelled while it waits.
            await RenameObjectGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    await obj.RenameObject(objectName, newName).ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) RenameObjectGuard.Release();
            }
        }

        #endregion
        #region _18: ResetAsync

        /// <summary>
        /// Reset the class to its initial state.
        /// </summary>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task ResetAsync(CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await ResetGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    // Reset runs under its own guard. It can overlap with a request running under
                    // another guard on the same obj.
                    await obj.ResetListingAsync().ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) ResetGuard.Release();
            }
        }

        #endregion
        #region _18: ResetHeadersAsync

        /// <summary>
        /// Reset the custom headers.
        /// </summary>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task ResetHeadersAsync(CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await ResetHeadersGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    // Only the custom headers are cleared here. The rest of obj's state is not
                    // reset by this call.
                    await obj.ResetHeadersAsync().ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) ResetHeadersGuard.Release();
            }
        }

        #endregion
        #region _18: SendCustomRequestAsync

        /// <summary>
        /// Method for accessing provider-specific features that are not otherwise available through these classes.
        /// </summary>
        /// <param name="httpMethod">The HTTP method to use (GET, PUT, etc);</param>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="requestBody">The request body.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody, CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await SendCustomRequestGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    // httpMethod, objectName and requestBody are passed to obj exactly as given.
                    // No validation or encoding happens in this method.
                    await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody).ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) SendCustomRequestGuard.Release();
            }
        }

        #endregion
        #region _18: SetDownloadStreamAsync

        /// <summary>
        /// Assign a System.IO.Stream object for the download.
        /// </summary>
        /// <param name="downloadStream">The System.IO.Stream object to be used for the download.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task SetDownloadStreamAsync(System.IO.Stream downloadStream, CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await SetDownloadStreamGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    // The argument must actually be a CloudStorage2.ContentStream. Any other
                    // Stream, such as a FileStream, throws InvalidCastException at this cast. That
                    // exception is not a CodecException, so it is not wrapped. A null argument
                    // passes the cast as null.
                    await obj.AttachInputStreamAsync((CloudStorage2.ContentStream)downloadStream).ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) SetDownloadStreamGuard.Release();
            }
        }

        #endregion
        #region _18: SetUploadStreamAsync

        /// <summary>
        /// Assign a System.IO.Stream object for the upload.
        /// </summary>
        /// <param name="uploadStream">The System.IO.Stream object to be used for the upload.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public async Task SetUploadStreamAsync(System.IO.Stream uploadStream, CancellationToken cancellationToken = default)
        {
            if (disposed || cancellationToken.IsCancellationRequested) return;

            await SetUploadStreamGuard.WaitAsync(cancellationToken).ConfigureAwait(false);

            bool mustRelease = !disposed;

            try
            {
                RTKCheck();
                obj.SetCancellationToken(cancellationToken);

                try
                {
                    // The same cast rule applies to the upload stream. Only a
                    // CloudStorage2.ContentStream or null gets past this line.
                    await obj.AttachOutputStreamAsync((CloudStorage2.ContentStream)uploadStream).ConfigureAwait(false);
                }
                catch (CodecException ex)
                {
                    CheckCancelException(ex);
                    throw new CloudStorageException(ex, "Wasabi");
                }
            } finally
            {
                // As in the other methods, the token is cleared before the guard is released. This
                // stops a later upload-stream call from having its token reset by this one.
                obj.SetCancellationToken(CancellationToken.None);
                if (mustRelease) SetUploadStreamGuard.Release();
            }
        }

        #endregion
    }
}
