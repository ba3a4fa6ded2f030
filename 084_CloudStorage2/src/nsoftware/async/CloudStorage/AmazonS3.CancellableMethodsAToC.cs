using System;
using System.Threading;
using System.Threading.Tasks;
using CloudStorage2;
using nsoftware.CloudStorage;
namespace nsoftware.@async.CloudStorage {
    #region DocTypes

    #endregion

    #region Events

    #endregion
    #region AmazonS3

    public partial class AmazonS3 {

		/// <summary>
        /// Adds the specified metadata to the current object on the next put.
        /// </summary>
        /// <remarks>AddMetadata adds the name-value pair specified in the method parameters to the current object or to objects uploaded while the current instance of the class is in memory (if SaveMetadataInBucket is false). If SaveMetadataInBucket is true, metadata is saved in the bucket itself. Bucket-wide metadata does not persist between instances of this class.
        ///To set metadata for a bucket before a PutObject method is called, use the SaveMetadataInBucket property. Call ResetMetadata to clear the metadata stored for this class instance. If metadata is stored in the bucket it must be reset by its own object name.
        ///Metadata names should not contain non-alphanumerics or more then two dashes. Be sure that the metadata name you choose is a valid name, as no validation is performed.
        ///Metadata can now be set within the DownloadFile, MakeFolder, or UploadFile methods by directly setting name-value pairs within the Metadata collection. Fields within the collection must contain a non-null name property.</remarks>
		public async Task AddMetadata(String name, String value, CancellationToken cancellationToken) {
			// RTKCheck runs before the guard is taken, so its failure never holds the semaphore.
			RTKCheck();
			// WaitAsync sits outside the try block on purpose. If the wait is cancelled, the
			// finally block does not run, so no Release happens for a slot that was never
			// acquired. The guard serializes calls to this method only.
			if (!disposed) await AddMetadataGuard.WaitAsync(cancellationToken);
			try {
				obj.UseCancellationToken(cancellationToken);
				await obj.AddMetadataAsync(name, value);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AmazonS3");
			}
			finally {
				// The token is cleared before the guard is released, so the next waiter starts
				// with None stored on obj.
				obj.UseCancellationToken(CancellationToken.None);
				// Released only under the same not-disposed condition that was checked before the
				// wait.
				if (!disposed) AddMetadataGuard.Release();
			}
		}
		
		/// <summary>
        /// Adds the specified parameter to the query string.
        /// </summary>
        /// <remarks>Used to set query string parameters to be passed in the HTTP request header. Query parameters are simply added to the header in a "name=value" format. Some defaults that depend on what operation is being performed include: "Prefix", "delimiter", "max-keys", "marker" (for GetRequest) or "Prefix", "delimiter", "max-keys", "marker" (for ListObjects) or "Prefix", "delimiter", "max-keys", "marker" (for ListVersions) or "versions", "versionId" (for PutRequest) or "uploadId" (for StartMultipartUpload) (Refer to the AWS documentation for more information.)</remarks>
		public async Task AddQueryParam(String name, String value, CancellationToken cancellationToken) {
			// RTKCheck runs before the guard is taken.
			RTKCheck();
			// Waiting outside the try block means a cancelled wait never triggers a Release. Only
			// AddQueryParam calls are serialized by this guard.
			if (!disposed) await AddQueryParamGuard.WaitAsync(cancellationToken);
			try {
				obj.UseCancellationToken(cancellationToken);
				await obj.AddQueryParamAsync(name, value);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AmazonS3");
			}
			finally {
				// The token is reset before the next waiter is let in.
				obj.UseCancellationToken(CancellationToken.None);
				// Matches the not-disposed condition checked before the wait.
				if (!disposed) AddQueryParamGuard.Release();
			}
		}
		
		/// <summary>
        /// Aborts a multipart upload.
        /// </summary>
        /// <remarks>AbortMultipartUpload cancels the multipart upload identified by the object name and the upload id returned by StartMultipartUpload.</remarks>
		public async Task AbortMultipartUpload(String objectName, String uploadId, CancellationToken cancellationToken) {
			// RTKCheck runs before the guard is taken.
			RTKCheck();
			// Waiting outside the try block keeps a cancelled wait from releasing a slot it never
			// held.
			if (!disposed) await AbortMultipartUploadGuard.WaitAsync(cancellationToken);
			try {
				obj.UseCancellationToken(cancellationToken);
				// Needs both the object name and the upload id from StartMultipartUpload.
				await obj.AbortMultipartUploadAsync(objectName, uploadId);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AmazonS3");
			}
			finally {
				// The token is cleared first, then the guard is released.
				obj.UseCancellationToken(CancellationToken.None);
				if (!disposed) AbortMultipartUploadGuard.Release();
			}
		}
		
		/// <summary>
        /// Appends the text in Data to the specified (existing) object.
        /// </summary>
        /// <remarks>AppendObject provides a mechanism for appending text to an object instead of uploading the entire object.  Before calling this method, set Data or DataFile to the data you wish to upload.  This method can be used, for example, to maintain log files.
        ///Example usage of this method: Set ObjectName = "testapp/test", DataFile = "c:\test.txt", and then call AppendObject. This call will append the data in "test.txt" to "testapp/test".</remarks>
		public async Task AppendObject(String objectName, CancellationToken cancellationToken) {
			// RTKCheck runs before the guard is taken.
			RTKCheck();
			// Waiting outside the try block means a cancelled wait never triggers a Release.
			if (!disposed) await AppendObjectGuard.WaitAsync(cancellationToken);
			try {
				obj.UseCancellationToken(cancellationToken);
				// Per the remarks, Data or DataFile must be set before this call.
				await obj.AppendObjectAsync(objectName);
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AmazonS3");
			}
			finally {
				// The token is reset before the guard is released.
				obj.UseCancellationToken(CancellationToken.None);
				if (!disposed) AppendObjectGuard.Release();
			}
		}
		
		/// <summary>
        /// Checks if the specified bucket exists. Returns True if it does, false otherwise.
        /// </summary>
		public async Task<bool> BucketExists(CancellationToken cancellationToken) {
			// RTKCheck runs before the guard is taken.
			RTKCheck();
			// Waiting outside the try block means a cancelled wait never triggers a Release.
			if (!disposed) await BucketExistsGuard.WaitAsync(cancellationToken);
			try {
				obj.UseCancellationToken(cancellationToken);
				// The result is returned directly. The bucket checked is the one set on the
				// component.
				bool retval = await obj.BucketExistsAsync();
				return retval;
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AmazonS3");
			}
			finally {
				// This runs after the return as well, so the guard is always released on the
				// normal path.
				obj.UseCancellationToken(CancellationToken.None);
				if (!disposed) BucketExistsGuard.Release();
			}
		}
		
		/// <summary>
        /// Checks if the versioning for the specified bucket is enabled.
        /// </summary>
        /// <remarks>CheckVersioningEnabled checks to see if the container specified by Bucket has versioning enabled. If versioning has been enabled for this container CheckVersioningEnabled will return true, otherwise it will return false. An error will be thrown if the container does not exist.</remarks>
		public async Task<bool> CheckVersioningEnabled(CancellationToken cancellationToken) {
			// RTKCheck runs before the guard is taken.
			RTKCheck();
			// Waiting outside the try block means a cancelled wait never triggers a Release.
			if (!disposed) await CheckVersioningEnabledGuard.WaitAsync(cancellationToken);
			try {
				obj.UseCancellationToken(cancellationToken);
				// Per the remarks, a missing container raises an error rather than returning
				// false.
				bool retval = await obj.CheckVersioningEnabledAsync();
				return retval;
			}
			catch (CodecException ex) {
				CheckCancelException(ex);
				throw new CloudStorageException(ex, "AmazonS3");
			}
			finally {
				// The token is cleared, then the guard is released.
				obj.UseCancellationToken(CancellationToken.None);
				if (!disposed) CheckVersioningEnabledGuard.Release();
			}
		}
    }
    #endregion
}
