using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CloudStorage2;


namespace nsoftware.@async.CloudStorage {
    
    ///<summary>
    /// The AmazonS3 component is an easy-to-use client for interacting with Amazon S3 storage.
    ///</summary>    
    #pragma warning disable CS0618
    public partial class AmazonS3 : System.ComponentModel.Component, ICloudStorageClient, IFragmentListEvents, IObjectListEvents, IProgressEvents, ISslEvents {
        #pragma warning restore CS0618
        
        #region Public Methods
        
        ///<summary>
        /// Completes a multipart upload by using a previously initiated multipart upload.
        ///</summary>
        ///<remarks>
        /// | **Parameter** | **Description** |
        /// | --- | --- |
        /// | `objectName` | Name of the S3 object containing the multipart upload. |
        /// | `uploadId` | The ID of an existing or previously completed multipart upload. |
        ///</remarks>
        public async Task CompleteMultipartUpload(string objectName, string uploadId, CancellationToken cancellationToken = default) {
            RTKCheck();
            try {
                // The gate is taken only while the component is not disposed, and released below
                // under the same test. If WaitAsync is cancelled it throws
                // OperationCanceledException before the inner try, so no Release runs for a slot
                // never taken. Since that exception is not a CodecException, it reaches the caller
                // unwrapped.
                if (!disposed) await CompleteMultipartUploadGuard.WaitAsync(cancellationToken);
                try {
                    // The caller's token is handed over only after the gate is held. A token given
                    // to a call still waiting in the queue never replaces the one of the call now
                    // running.
                    obj.UseCancellationToken(cancellationToken);
                    // ConfigureAwait(false) lets the rest of the method continue off the captured
                    // Windows Forms context. The earlier await on the gate still resumes on that
                    // context.
                    await obj.CompleteMultipartUploadAsync(objectName, uploadId).ConfigureAwait(false);
                } finally {
                    // This is reset to CancellationToken.None on every exit, including a throw. A
                    // later call, or work done outside these methods, never sees a token from a
                    // finished call.
                    obj.UseCancellationToken(CancellationToken.None);
                    // This is the only Release for this gate. Each method has its own
                    // SemaphoreSlim, so calls of the same kind run one at a time, while calls of
                    // different kinds can still overlap.
                    if (!disposed) CompleteMultipartUploadGuard.Release();
                }
            } catch (CodecException ex) {
                // The exception goes here first, before any wrapping. Whatever this does not throw
                // itself becomes a CloudStorageException tagged with the component name.
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        ///<summary>
        ///Sets or retrieves configuration settings.
        ///</summary>
        public new async Task<string> Config(string configurationString, CancellationToken cancellationToken = default) {
            // These fixed queries return before RTKCheck and without taking ConfigGuard. They work
            // even when that check would fail, and they never wait behind another Config call. The
            // match is exact and case-sensitive.
            if (configurationString == "NodeID") { return SystemInfo.NodeId(); }
            if (configurationString == "BuildInfo") { return "24.0.9046"; }
            if (configurationString == "MajorVersion") { return "24"; }
            // The rtk value is passed along with an empty string as the last argument.
            if (configurationString == "LicenseInfo") { return LicenseHelper.D(16, typeof(AmazonS3), rtk, ""); }
            // This test trims the string and ignores case. It needs an '=' after at least one
            // character, so "UseFIPSCompliantAPI=true" passes and a bare "UseFIPSCompliantAPI"
            // query does not. Matching strings still go on to the normal path below. A null string
            // skips this test and the exact matches above and goes to RTKCheck.
            if (configurationString != null && configurationString.Trim().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) { LicenseHelper.o(rtk); }	
            RTKCheck();
            
            try {
                // Config is serialized like the other calls, except for the shortcut queries
                // above.
                if (!disposed) await ConfigGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    // The result is returned from inside the try, so the finally block resets the
                    // token and frees the gate before the caller gets the string.
                    return await obj.SendConfigAsync(configurationString).ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) ConfigGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        
        ///<summary>
        /// Copies a source object to a new destination in S3.
        ///</summary>
        ///<remarks>
        /// | **Parameter** | **Description** |
        /// | --- | --- |
        /// | `srcObjectName` | Name of the source S3 object. |
        /// | `destBucket` | Name of the destination S3 bucket. |
        /// | `destObjectName` | Name of the destination S3 object. |
        ///</remarks>
        public async Task CopyObject(string srcObjectName, string destBucket, string destObjectName, CancellationToken cancellationToken = default) {
            RTKCheck();
            try {
                if (!disposed) await CopyObjectGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    await obj.CopyObjectAsync(srcObjectName, destBucket, destObjectName).ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) CopyObjectGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        ///<summary>
        /// Copy an existing S3 object to an existing multipart upload part in S3.
        ///</summary>
        ///<remarks>
        /// | **Parameter** | **Description** |
        /// | --- | --- |
        /// | `srcObjectName` | Name of the source S3 object. |
        /// | `destBucket` | Name of the destination S3 bucket. |
        /// | `destObjectName` | Name of the destination S3 object. |
        /// | `destPartNumber` | Part number of an existing multipart upload. |
        /// | `destUploadId` | ID of an existing multipart upload. |
        ///</remarks>
        public async Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, CancellationToken cancellationToken = default) {
            RTKCheck();
            try {
                if (!disposed) await CopyPartGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    // destPartNumber and destUploadId go through unchanged. Any range check on the
                    // part number happens inside the call.
                    await obj.CopyPartAsync(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId).ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) CopyPartGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        ///<summary>
        /// Creates a new bucket using the given BucketName.
        ///</summary>
        public async Task CreateBucket(CancellationToken cancellationToken = default) {
            // This call takes no bucket argument, so the bucket comes from the component's own
            // state, which must be set before calling.
            RTKCheck();
            try {
                if (!disposed) await CreateBucketGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    await obj.CreateBucketAsync().ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) CreateBucketGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        ///<summary>
        /// Creates a new empty Object within the given Bucket.
        ///</summary>
        ///<remarks>
        /// | **Parameter** | **Description** |
        /// | --- | --- |
        /// | `objectName` | Name of the S3 object within the bucket |
        ///</remarks>
        public async Task CreateObject(string objectName, CancellationToken cancellationToken = default) {
            RTKCheck();
            try {
                if (!disposed) await CreateObjectGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    await obj.CreateObjectAsync(objectName).ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) CreateObjectGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        ///<summary>
        /// Deletes an empty S3 bucket.
        ///</summary>
        public async Task DeleteBucket(CancellationToken cancellationToken = default) {
            // The bucket comes from component state, as in CreateBucket.
            RTKCheck();
            try {
                if (!disposed) await DeleteBucketGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    await obj.DeleteBucketAsync().ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) DeleteBucketGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        ///<summary>
        /// Removes an S3 Object and all of its contents
        ///</summary>
        ///<remarks>
        /// | **Parameter** | **Description** |
        /// | --- | --- |
        /// | `objectName` | Name of the S3 object to be deleted. |
        ///</remarks>
        public async Task DeleteObject(string objectName, CancellationToken cancellationToken = default) {
            RTKCheck();
            try {
                if (!disposed) await DeleteObjectGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    await obj.DeleteObjectAsync(objectName).ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) DeleteObjectGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        ///<summary>
        /// This method disables versioning on the S3 bucket
        ///</summary>
        public async Task DisableVersioning(CancellationToken cancellationToken = default) {
            RTKCheck();
            try {
                if (!disposed) await DisableVersioningGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    await obj.DisableVersioningAsync().ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) DisableVersioningGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        
        ///<summary>
        /// Processes pending events.
        ///</summary>
        public async Task DoEvents(CancellationToken cancellationToken = default) {
            RTKCheck();
            try {
                // DoEvents waits on its own gate too. A DoEvents call waiting here does not block
                // other operations, and they do not block it.
                if (!disposed) await DoEventsGuard.WaitAsync(cancellationToken);
                try {
                    obj.UseCancellationToken(cancellationToken);
                    await obj.YieldAsync().ConfigureAwait(false);
                } finally {
                    obj.UseCancellationToken(CancellationToken.None);
                    if (!disposed) DoEventsGuard.Release();
                }
            } catch (CodecException ex) {
                CheckCancelException(ex);
                throw new CloudStorageException(ex, "AmazonS3");
            }
        }
        

        
        #endregion
    }
        
}
