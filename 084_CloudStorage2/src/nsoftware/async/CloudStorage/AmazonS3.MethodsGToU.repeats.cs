using System;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.@async.CloudStorage {
  partial class AmazonS3 {
		/// <summary>
        /// Gets information about the specified object without retrieving its content.
        /// </summary>
        /// <remarks>Calling GetObjectInfo is an alternative to calling DownloadFile. GetObjectInfo downloads the object's headers, the torrent file, or an error message. The file download is not performed. The type of data that is downloaded is controlled by the DownloadType property.
        ///
        ///The resource to retrieve is specified by ObjectName. After the method returns, you may retrieve information about the object using the Object property.
        ///
        ///This method will raise errors if any of the following conditions are met:
        ///
        ///* The Bucket or the object does not exist.
        ///* The user has insufficient access rights to access the bucket or object.
        ///* The Bucket or the object's LocalHost setting is configured incorrectly.
        ///</remarks>
		public async System.Threading.Tasks.Task GetObjectInfo(String objectName, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block. Anything it throws reaches the caller unwrapped
			// and never reaches the finally block that clears the token.
			RTKCheck();
			try {
				// The caller's token is stored on obj before the awaited call so that the call can
				// observe cancellation. It must be set first; setting it after the await would
				// have no effect on this call.
				obj.e(cancellationToken);
				// Nothing is returned here. Results stay on the component's state, which the
				// remarks say is read through the Object property once the task completes.
				await obj.O(objectName);
			} catch (CodecException ex) {
				// CheckCancelException runs before the exception is wrapped, so its handling
				// always happens ahead of the CloudStorageException below.
				CheckCancelException(ex);
				// Only CodecException is wrapped. Any other exception type passes through
				// unchanged, and the wrapper is always tagged with the class name "AmazonS3".
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The stored token is reset to None on every exit path, whether the call succeeds,
				// throws or is cancelled. Without this, a later call made without a token would
				// still carry this call's token and could be cancelled by it.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		/// <summary>
        /// Retrieves a torrent file for the object and saves it locally.
        /// </summary>
        /// <remarks>Using this method with objects stored in Amazon S3 is an alternative to downloading the object using DownloadFile. GetTorrent is faster, because the torrent file does not contain the actual object, but rather just contains the location of the file. A fee is charged when you retrieve a torrent file even if there is no charge for downloading objects.
        ///
        ///The torrent file is retrieved for the object specified by ObjectName, and is saved locally to the location specified to LocalFile.
        ///
        ///This method will raise errors if any of the following conditions are met:
        ///
        ///* The Bucket or the object does not exist.
        ///* The user has insufficient access rights to access the bucket or object.
        ///* The Bucket or the object's LocalHost setting is configured incorrectly.
        ///* The torrent file could not be written due to an invalid path or insufficient space or rights.
        ///* An error was encountered while attempting to write the torrent file to disk.
        ///</remarks>
		public async System.Threading.Tasks.Task GetTorrent(String objectName, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs outside the try block. Its failures are not converted to
			// CloudStorageException.
			RTKCheck();
			try {
				// The token must be stored before the awaited call starts, so the call can see a
				// cancellation request.
				obj.e(cancellationToken);
				// The objectName argument goes to obj.q unchanged. The remarks say the destination
				// path comes from LocalFile, so it must be set before this call.
				await obj.q(objectName);
			} catch (CodecException ex) {
				// Runs before wrapping so that a cancellation is examined first, ahead of the
				// general error path.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// Clearing the token here keeps this call's cancellation from carrying over into
				// the next operation that runs on the same obj.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		/// <summary>
        /// Interrupts the current action.
        /// </summary>
        /// <remarks>Interrupt is used to stop the selected blocking operation before it completes, and not wait for the request to time out. This method is generally used when an operation is taking too long, and it is desirable to regain control of the application.
        ///</remarks>
		public async System.Threading.Tasks.Task Interrupt(System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs outside the try block, so its exceptions are not wrapped.
			RTKCheck();
			try {
				// The token is stored on the same obj as any operation in progress. Because obj
				// keeps only one stored token, this overwrites the in-progress operation's token.
				obj.e(cancellationToken);
				// The remarks say this interrupts the operation currently running on the
				// component, rather than waiting for it to time out.
				await obj.au();
			} catch (CodecException ex) {
				// Runs ahead of the wrap below, the same way as in every other method in this
				// file.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// Resets the single stored token to None. Any token set by an operation still
				// running is no longer held on obj after this point.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		/// <summary>
        /// Lists the buckets available to the owner of the secret key.
        /// </summary>
        /// <remarks>Calling this method causes an HTTP GET on the root for the service. The list of buckets returned is limited to the buckets owned by the owner associated with the key pair specified to Secret. After the method returns, the buckets that are returned may be retrieved using the Buckets property.
        ///The method will raise errors if the Secret or AWSAccessKey properties has not been set.</remarks>
		public async System.Threading.Tasks.Task ListBuckets(System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block, so its failures are not turned into
			// CloudStorageException.
			RTKCheck();
			try {
				// Set before the await so the listing request can see the caller's cancellation.
				obj.e(cancellationToken);
				// The results are not returned. Per the remarks, they are read from the Buckets
				// property once the task completes.
				await obj.ar();
			} catch (CodecException ex) {
				// The cancellation check runs before the CodecException is wrapped.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// Always restores None, so a cancelled listing does not leave a cancelled token
				// behind for the next call.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		/// <summary>
        /// Lists the multipart uploads that are in progress.
        /// </summary>
        /// <remarks>ListMultipartUploads is used to view information about the multipart uploads that are in progress.  After calling this method, the uploads may be listed by referring to the items in the MultipartUploads array.</remarks>
		public async System.Threading.Tasks.Task ListMultipartUploads(System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block, so it is not part of the error wrapping.
			RTKCheck();
			try {
				// Store the token first so the awaited call honours it.
				obj.e(cancellationToken);
				// Per the remarks, results are exposed through the MultipartUploads array rather
				// than returned.
				await obj.d();
			} catch (CodecException ex) {
				// The cancellation check happens before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is cleared on every exit path, success or failure.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		/// <summary>
        /// Lists the objects in the container specified by Bucket.
        /// </summary>
        /// <remarks>Calling this method will cause an HTTP GET request to be performed against the container. After the method returns, the objects that are returned may be enumerated using the Objects property.
        ///Optional HTTP query string parameters may be set to control which objects are retrieved and whether the retrieval is recursive. These are set using either the SetQueryParam or AddQueryParam methods. The optional query parameters (their meanings and allowed values) are listed below:
        ///
        ///|Name|Type|Description|
        ///|----|----|-----------|
        ///|"prefix"|String|List only objects with a specified prefix (e.g. 'prefix_*').|
        ///|"max-keys"|Int|Max number of objects to list (e.g. 50).
        ///
        ///Once this method is called, information about the objects is accessed using the Objects property.</remarks>
		public async System.Threading.Tasks.Task ListObjects(System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block, so its exceptions are not wrapped.
			RTKCheck();
			try {
				// Per the remarks, query parameters such as "prefix" and "max-keys" must already
				// be set through SetQueryParam or AddQueryParam before this call. The token is
				// stored here, ahead of the request.
				obj.e(cancellationToken);
				// Results are read afterwards from the Objects property.
				await obj.e();
			} catch (CodecException ex) {
				// The cancellation check runs before the wrap.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// Resets the token so it does not leak into later calls.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

  

		// The same operations as AmazonS3.InternalMethodsLToU.cs's guarded versions, which the public methods now run.
		public async System.Threading.Tasks.Task ListParts(String objectName, String uploadId, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block.
			RTKCheck();
			try {
				// The token is stored before the awaited request starts.
				obj.e(cancellationToken);
				// Both arguments are passed through unchanged, with no validation at this level.
				// Per the remarks, results appear in the Parts array.
				await obj.i(objectName, uploadId);
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// Always clears the token.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task ListVersions(System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block, so it is not wrapped.
			RTKCheck();
			try {
				// Store the token before the request. Continuation markers such as "key-marker"
				// must already be set as query parameters, because this method takes no arguments.
				obj.e(cancellationToken);
				// Results are read through VersionCount and Versions once the task completes.
				await obj.R();
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is reset on every path.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task Reset(System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs even for Reset and sits outside the try block.
			RTKCheck();
			try {
				// The token is stored before the awaited reset. It is the same token slot that the
				// reset itself operates on.
				obj.e(cancellationToken);
				// The remarks say Reset restores the properties to their defaults.
				await obj.T();
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// Runs after the reset, so None is what remains stored afterwards.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task ResetHeaders(System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block.
			RTKCheck();
			try {
				// The token is stored first.
				obj.e(cancellationToken);
				// Per the remarks, this clears only the Headers collection.
				await obj.U();
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is always cleared.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task SendCustomRequest(String httpMethod, String objectName, String requestBody, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block, so it is not wrapped.
			RTKCheck();
			try {
				// The token is stored before the request is sent.
				obj.e(cancellationToken);
				// The arguments are passed through unchanged, in the order method, object, body.
				// The response is not returned here; per the remarks, it is read from Response and
				// ResponseBody.
				await obj.a(httpMethod, objectName, requestBody);
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is always cleared.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task SetDownloadStream(System.IO.Stream downloadStream, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block.
			RTKCheck();
			try {
				// The token is stored first.
				obj.e(cancellationToken);
				// The stream is passed through to obj as-is and is not disposed here. Per the
				// remarks, it must be set before DownloadFile runs.
				await obj.w(downloadStream);
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is always cleared.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task SetUploadStream(System.IO.Stream uploadStream, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block.
			RTKCheck();
			try {
				// The token is stored first.
				obj.e(cancellationToken);
				// The stream is passed through as-is and is not disposed here. Per the remarks,
				// resumable uploads need a seekable stream.
				await obj.Z(uploadStream);
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is always cleared.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task<String> StartMultipartUpload(String objectName, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block.
			RTKCheck();
			try {
				// The token is stored first.
				obj.e(cancellationToken);
				// The upload id is returned to the caller and not kept by this wrapper, so the
				// caller must hold on to it.
				string retval = await obj.x(objectName);
				return retval;
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// This still runs after the return statement above, so the token is cleared even
				// on success.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task UpdateBucketACL(System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block.
			RTKCheck();
			try {
				// Per the remarks, Data and DataType must already hold the ACL document before
				// this call. The token is stored here.
				obj.e(cancellationToken);
				// Takes no arguments, so the target container is whatever Bucket is set to on the
				// component.
				await obj.Y();
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is always cleared.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task UpdateObjectACL(String objectName, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block.
			RTKCheck();
			try {
				// Per the remarks, Data and DataType must be set beforehand. The token is stored
				// first.
				obj.e(cancellationToken);
				// The object name is passed as an argument. Everything else comes from the
				// component's state.
				await obj.aq(objectName);
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is always cleared.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

		public async System.Threading.Tasks.Task UploadPart(String objectName, int partNumber, String uploadId, System.Threading.CancellationToken cancellationToken) {
			// RTKCheck runs before the try block.
			RTKCheck();
			try {
				// The token is stored first.
				obj.e(cancellationToken);
				// partNumber is passed through without a range check at this level. The part data
				// comes from UploadFile or LocalFile.
				await obj.W(objectName, partNumber, uploadId);
			} catch (CodecException ex) {
				// The cancellation check runs before wrapping.
				CheckCancelException(ex);
				throw new nsoftware.@async.CloudStorage.CloudStorageException(ex, "AmazonS3");
			} finally {
				// The token is always cleared.
				obj.e(System.Threading.CancellationToken.None);
			}
		}

  }
}
