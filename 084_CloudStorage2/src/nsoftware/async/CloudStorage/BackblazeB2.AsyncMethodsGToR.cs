using System;
using System.Drawing;
using System.ComponentModel;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage{
    /// <summary>Backblaze B2 Cloud Storage object storage</summary>
    /// <remarks>A component for transferring files to and from Backblaze B2 Object Storage.
    /// <p>
    /// This component provides fast and easy access to the Backblaze B2 Cloud service. Using this component, you can 
    /// list existing buckets and files stored in your Backblaze B2 account. You can also download and upload files, 
    /// create new buckets, and delete files. Additionally, you can hide existing files and set certain bucket permissions. 
    /// </p>
    /// <p>
    /// For more details on Backblaze B2 features and service terms refer to the official Backblaze B2 website at <a href="https://www.backblaze.com/b2/cloud-storage.html">https://www.backblaze.com/b2/cloud-storage.html</a>
    /// </p>
    /// <p>
    /// Note: This component supports version 4 of the B2 API 
    /// (<a href="https://www.backblaze.com/b2/docs/calling.html#json">https://www.backblaze.com/b2/docs/calling.html#json</a>).
    /// </p>
    /// </remarks>
    public partial class BackblazeB2 : Component, IProgressEvents, ISslEvents, IApiEvents {
    
        #region Public methods
        /// <summary>
        /// Retrieves links which have limited time duration for allowed buckets or prefixes.
        /// </summary>
        /// <remarks>
        /// Use the validityDuration parameter to set the duration in seconds for which the link is valid.
        /// 
        /// Use the allowedPrefix parameter to set the prefix such that only files starting with this prefix will be allowed.
        /// 
        /// Use the allowedBucketId parameter to set the id such that only the bucket with this ID will be allowed.
        /// 
        /// </remarks>
        /// <param name="allowedBucketId">Id of the bucket for which the authorization is issued.</param>
        /// <param name="allowedPrefix">Prefix of the files for which the authorization is issued.</param>
        /// <param name="validityDuration">Duration in seconds for which the authorization is valid.</param>
        /// <returns>The returned authorization token is URL-safe to be used as part of download urls.</returns>
        public async System.Threading.Tasks.Task<string> GetDownloadAuthorizationAsync(string allowedBucketId, string allowedPrefix, int validityDuration) {
            // The overloads without a token pass CancellationToken.None, so those calls can only
            // be stopped through InterruptAsync.
            var cancellationToken = System.Threading.CancellationToken.None;
            return await GetDownloadAuthorizationAsync(allowedBucketId, allowedPrefix, validityDuration, cancellationToken);
        }

        /// <summary>
        /// Every operation below follows this same pattern: check, take its guard, pass the token
        /// to obj, run, then undo both in reverse order.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetDownloadAuthorizationAsync(string allowedBucketId, string allowedPrefix, int validityDuration, System.Threading.CancellationToken cancellationToken) {
            // RTKCheck runs before the guard is awaited, so a call that fails this check never
            // waits on or holds the semaphore.
            RTKCheck();
            bool guardHeld = false;
            try {
                // The guard is skipped once the component is disposed, and the matching Release in
                // finally is skipped under the same flag. The two checks must stay paired, or a
                // semaphore count would be lost or gained.
                if (!disposed) { await GetDownloadAuthTokenGuard.WaitAsync(cancellationToken); guardHeld = true; }
                // The caller's token is given to obj only after the guard is held, so a caller
                // still waiting cannot replace the token of a call already running.
                obj.UseCancellationToken(cancellationToken);
                // validityDuration is in seconds, so 3600 asks for a token valid for one hour.
                return await obj.GetDownloadAuthorizationAsync(allowedBucketId, allowedPrefix, validityDuration);
            } catch(CodecException e) {
                // CheckCancelException runs before wrapping, so a cancelled call can surface as a
                // cancellation rather than as a CloudStorageException.
                CheckCancelException(e);
                // Only CodecException is wrapped. Any other exception, including one thrown by
                // WaitAsync, passes through unchanged.
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                // The token is reset to None before the guard is released, so the next caller
                // through the guard never inherits this call's token.
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                // Release comes last, after the token reset, so the reset is still covered by the
                // guard.
                if (guardHeld && !disposed) GetDownloadAuthTokenGuard.Release();
            }
        }


        /// <summary>
        /// Get information about a previously uploaded file.
        /// </summary>
        /// <remarks>
        /// Gets information about a file stored on B2 cloud, including file name, bucket id, size, etc. 
        /// as well as a user-supplied key-value mapping.
        /// 
        /// All events related to this operation will include FileId in <em>Id</em>.
        /// 
        /// </remarks>
        /// <param name="fileId">Id of file for which the information will be returned.</param>
        public async System.Threading.Tasks.Task GetFileInfoAsync(string fileId) {
            var cancellationToken = System.Threading.CancellationToken.None;
            await GetFileInfoAsync(fileId, cancellationToken);
        }

        public async System.Threading.Tasks.Task GetFileInfoAsync(string fileId, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // Same guard, token, wrap and reset sequence as GetDownloadAuthorizationAsync,
                // applied to one file lookup.
                if (!disposed) { await GetFileInfoGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.GetFileInfoAsync(fileId);
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                // The token is cleared on success, failure and cancellation alike, because this
                // runs in finally.
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) GetFileInfoGuard.Release();
            }
        }


        /// <summary>
        /// Hides an existing file by marking (creating a version of it) as hidden.
        /// </summary>
        /// <remarks>
        /// Hides an existing file by marking (creating a version of it) as hidden. Even though such file won't be guaranteed 
        /// to be available, all previous versions of it will remain accessible.
        /// 
        /// All events related to this operation will include FileId in <em>Id</em>.
        /// 
        /// </remarks>
        /// <param name="bucketId">Id of Bucket which owns the file which will be hidden.</param>
        /// <param name="fileName">Name of file which will be hidden.</param>
        /// <returns>Returns unique FileId of new file version representing marker for hidden file.</returns>
        public async System.Threading.Tasks.Task<string> HideFileAsync(string bucketId, string fileName) {
            var cancellationToken = System.Threading.CancellationToken.None;
            return await HideFileAsync(bucketId, fileName, cancellationToken);
        }

        public async System.Threading.Tasks.Task<string> HideFileAsync(string bucketId, string fileName, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // Same acquire-then-set-token order. The returned string is the id of the new
                // hidden-marker version, not the id of the file being hidden.
                if (!disposed) { await HideFileGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                return await obj.HideFileAsync(bucketId, fileName);
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                // The reset happens before the release, for the same reason as in
                // GetDownloadAuthorizationAsync.
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) HideFileGuard.Release();
            }
        }


        /// <summary>
        /// Retrieves the list of application keys for this account.
        /// </summary>
        /// <remarks>
        /// Gets the list of application keys including key names, expiration, capablities and other meta-info.
        /// 
        /// All events related to this operation will include ApplicationKeyId in <em>Id</em>.
        /// 
        /// </remarks>
        public async System.Threading.Tasks.Task ListAppKeysAsync() {
            var cancellationToken = System.Threading.CancellationToken.None;
            await ListAppKeysAsync(cancellationToken);
        }

        public async System.Threading.Tasks.Task ListAppKeysAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // Same pattern with no parameters. Results are delivered through the component's
                // events rather than returned.
                if (!disposed) { await ListAppKeysGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.ListAppKeysAsync();
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) ListAppKeysGuard.Release();
            }
        }


        /// <summary>
        /// Retrieves the list of buckets for this account.
        /// </summary>
        /// <remarks>
        /// Gets the list of buckets including Name, Id, Type and File Count of every bucket in B2 cloud storage. Use 
        /// <em>GetBucketInfo</em> to get even more information on bucket, e.g. bucket settings and information provided 
        /// by the user.
        /// 
        /// All events related to this operation will include BucketId in <em>Id</em> (which can be passed to methods accepting <em>BucketId</em> as parameter in this component).
        /// 
        /// </remarks>
        public async System.Threading.Tasks.Task ListBucketsAsync() {
            var cancellationToken = System.Threading.CancellationToken.None;
            await ListBucketsAsync(cancellationToken);
        }

        public async System.Threading.Tasks.Task ListBucketsAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // Same pattern. Results arrive through events, each carrying the bucket id.
                if (!disposed) { await ListBucketsGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.ListBucketsAsync();
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) ListBucketsGuard.Release();
            }
        }


        /// <summary>
        /// Lists the files in a given bucket.
        /// </summary>
        /// <remarks>
        /// Gets the list of files in a given bucket including File Name, Id, Upload Date and Size of every file.  Use  <em>GetFileInfo</em> 
        /// to get more information on files, e.g. for user-provided key-value mapping.
        /// 
        /// All events related to this operation will include FileId in <em>Id</em>.
        /// 
        /// </remarks>
        /// <param name="bucketId">BucketId of bucket for which the files will be listed.</param>
        public async System.Threading.Tasks.Task ListFilesAsync(string bucketId) {
            var cancellationToken = System.Threading.CancellationToken.None;
            await ListFilesAsync(bucketId, cancellationToken);
        }

        public async System.Threading.Tasks.Task ListFilesAsync(string bucketId, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // Same pattern. Results arrive through events, each carrying the file id.
                if (!disposed) { await ListFilesGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.ListFilesAsync(bucketId);
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) ListFilesGuard.Release();
            }
        }


        /// <summary>
        /// Lists all file versions.
        /// </summary>
        /// <remarks>
        /// Gets the list of all file versions in file version history.
        /// 
        /// All events related to this operation will include FileId in <em>Id</em>.
        /// 
        /// </remarks>
        /// <param name="bucketId">BucketId of bucket for which the files will be listed.</param>
        public async System.Threading.Tasks.Task ListFileVersionsAsync(string bucketId) {
            var cancellationToken = System.Threading.CancellationToken.None;
            await ListFileVersionsAsync(bucketId, cancellationToken);
        }

        public async System.Threading.Tasks.Task ListFileVersionsAsync(string bucketId, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // Same pattern as ListFilesAsync, but behind its own guard.
                if (!disposed) { await ListFileVersionsGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.ListFileVersionsAsync(bucketId);
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) ListFileVersionsGuard.Release();
            }
        }


        /// <summary>
        /// Lists unfinished large file uploads.
        /// </summary>
        /// <remarks>
        /// Gets the list of unfinished large file uploads along with partial sha1 hashes calculated so far for every part.
        /// 
        /// All events related to this operation will include MultipartFileId (used to start multipart upload) in <em>Id</em>.
        /// 
        /// </remarks>
        /// <param name="bucketId">BucketId of bucket for which the multipart uploads will be listed.</param>
        public async System.Threading.Tasks.Task ListMultipartUploadsAsync(string bucketId) {
            var cancellationToken = System.Threading.CancellationToken.None;
            await ListMultipartUploadsAsync(bucketId, cancellationToken);
        }

        public async System.Threading.Tasks.Task ListMultipartUploadsAsync(string bucketId, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // Same pattern. The events carry the multipart file id.
                if (!disposed) { await ListMultipartUploadsGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.ListMultipartUploadsAsync(bucketId);
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) ListMultipartUploadsGuard.Release();
            }
        }


        /// <summary>
        /// Lists unifinished large file upload parts.
        /// </summary>
        /// <remarks>
        /// Gets the list of all finished parts of unfinished large file uploads along with their sha1 hashes, access tokens, and part sizes.
        /// 
        /// All events related to this operation will include FileId (used to start multipart upload) in <em>Id</em>.
        /// 
        /// </remarks>
        /// <param name="multipartFileId">MultipartFileId of multipart upload for which the parts will be listed.</param>
        public async System.Threading.Tasks.Task ListPartsAsync(string multipartFileId) {
            var cancellationToken = System.Threading.CancellationToken.None;
            await ListPartsAsync(multipartFileId, cancellationToken);
        }

        public async System.Threading.Tasks.Task ListPartsAsync(string multipartFileId, System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // Same pattern, keyed by the multipart file id rather than by a bucket id.
                if (!disposed) { await ListPartsGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.ListUploadedPartsAsync(multipartFileId);
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) ListPartsGuard.Release();
            }
        }


        /// <summary> Interrupts the current method. </summary>
        /// <remarks> Interrupts the current method. This causes the method to return and the Cancel event to be fired. </remarks>
        public async System.Threading.Tasks.Task InterruptAsync() {
            var cancellationToken = System.Threading.CancellationToken.None;
            await InterruptAsync(cancellationToken);
        }

        public async System.Threading.Tasks.Task InterruptAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // InterruptAsync takes its own guard. A call waiting here is serialized only
                // against other InterruptAsync calls, not against the operation it means to
                // interrupt.
                if (!disposed) { await InterruptGuard.WaitAsync(cancellationToken); guardHeld = true; }
                // The token given here applies to the interrupt call itself, not to the operation
                // being interrupted.
                obj.UseCancellationToken(cancellationToken);
                await obj.InterruptAsync();
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) InterruptGuard.Release();
            }
        }


        /// <summary> Resets the component to its original state. </summary>
        public async System.Threading.Tasks.Task ResetAsync() {
            var cancellationToken = System.Threading.CancellationToken.None;
            await ResetAsync(cancellationToken);
        }

        public async System.Threading.Tasks.Task ResetAsync(System.Threading.CancellationToken cancellationToken) {
            RTKCheck();
            bool guardHeld = false;
            try {
                // ResetAsync follows the same guard and token sequence as every other operation.
                if (!disposed) { await ResetGuard.WaitAsync(cancellationToken); guardHeld = true; }
                obj.UseCancellationToken(cancellationToken);
                await obj.ResetClientAsync();
            } catch(CodecException e) {
                CheckCancelException(e);
                throw new CloudStorageException(e, "BackblazeB2");
            } finally {
                // The token is cleared even after a reset, so the component's state afterwards
                // does not depend on whether obj.pj completed.
                if (guardHeld) obj.UseCancellationToken(System.Threading.CancellationToken.None);
                if (guardHeld && !disposed) ResetGuard.Release();
            }
        }
        #endregion

    }
}
