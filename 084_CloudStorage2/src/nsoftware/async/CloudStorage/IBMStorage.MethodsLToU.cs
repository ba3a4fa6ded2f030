#pragma warning disable 1591

using System;
using System.ComponentModel;

namespace nsoftware.@async.CloudStorage {
	
	public partial class IBMStorage : System.ComponentModel.Component, CloudStorage2.IBlockSink, CloudStorage2.IFragmentListEvents, CloudStorage2.IObjectListEvents, CloudStorage2.IProgressEvents, CloudStorage2.ISslEvents {
	
		private static readonly object licenseManagerLock = new object();
		private static Object httpCtx = null;

		
		/// <summary>
		/// The parameterless overloads pass a default token, which can never be cancelled, so these
		/// calls run to completion or fail.
		/// </summary>
		public System.Threading.Tasks.Task ListBuckets() { return ListBuckets(new System.Threading.CancellationToken()); }
		/// <summary>
		///  Lists available buckets.
		///</summary>
		/// <remarks>
		///  The ListBuckets method is used to list the names of all buckets accessible to the configured StorageAccount.
		///  ListBuckets returns the list of bucket names as an array in BucketList.
		///</remarks>
		public async System.Threading.Tasks.Task ListBuckets(System.Threading.CancellationToken cancellationToken) {
			// This check runs before the guard is entered, so any exception it throws leaves the
			// guard untouched.
			RTKCheck();
			// Each operation has its own guard, so two calls to the same operation run one after
			// the other, while different operations are not serialized against each other. After
			// disposal the wait is skipped, and the matching Release in the finally block is
			// skipped too.
			if (!disposed) await this.ListBucketsGuard.WaitAsync(cancellationToken);
			try {
			// The caller's token is handed over only after the guard has been entered. The finally
			// block hands over CancellationToken.None, so a token never stays attached after its
			// call ends, whether the call succeeds or fails.
			obj.UseCancellationToken(cancellationToken);
			// Only CodecException is wrapped in CloudStorageException. Other exception types,
			// including any thrown by the guard wait, reach the caller unchanged.
			await obj.ListBucketsAsync();
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.ListBucketsGuard.Release();}
		}
		public System.Threading.Tasks.Task ListMultipartUploads() { return ListMultipartUploads(new System.Threading.CancellationToken()); }
		/// <summary>
		///  Lists in-progress multipart uploads.
		///</summary>
		/// <remarks>
		///  The ListMultipartUploads method is used to list the in-progress multipart uploads in a specific bucket. It is possible to configure the maximum number of uploads that are to be included in the result, along with filters, using the MaxUploads, Delimiter and Prefix properties.
		///</remarks>
		public async System.Threading.Tasks.Task ListMultipartUploads(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// ListMultipartUploads has its own guard and can run at the same time as ListParts or
			// ListObjects on this instance.
			if (!disposed) await this.ListMultipartUploadsGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			await obj.ListMultipartUploadsAsync();
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.ListMultipartUploadsGuard.Release();}
		}
		public System.Threading.Tasks.Task ListObjects() { return ListObjects(new System.Threading.CancellationToken()); }
		/// <summary>
		///  Lists the objects contained in a bucket.
		///</summary>
		/// <remarks>
		///  The ListObjects method is used to list the objects located in a specific bucket. ListObjects returns information about all the objects in the bucket as XML in ResultXML. It is possible to configure the maximum number of objects that are to be included in the result, along with filters, using the MaxKeys, Delimiter and Prefix properties.
		///</remarks>
		public async System.Threading.Tasks.Task ListObjects(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// ListObjects has its own guard and can overlap other list operations on the same
			// component.
			if (!disposed) await this.ListObjectsGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			await obj.ListObjects();
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.ListObjectsGuard.Release();}
		}
		public System.Threading.Tasks.Task ListParts(string objectName, string uploadId) { return ListParts(objectName, uploadId, new System.Threading.CancellationToken()); }
		/// <summary>
		///  Lists the parts that have been uploaded for a specific multipart upload operation.
		///</summary>
		/// <remarks>
		///  The ListParts method is used to list the uploaded parts in a multipart upload operation identified by upload ID. You can configure the maximum number of parts that are to be included in the returned part list via the MaxUploads property, and specify the part after which the listing is to start via the PartNumberMarker property.
		///</remarks>
		public async System.Threading.Tasks.Task ListParts(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// ListParts serializes on ListPartsGuard. The object name and upload ID are passed
			// through without being checked here, so null or empty values reach the call as given.
			if (!disposed) await this.ListPartsGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			// The call takes two strings, like the three-string call in SendCustomRequest. The
			// overloads are told apart only by argument count.
			await obj.ListPartsAsync(objectName, uploadId);
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.ListPartsGuard.Release();}
		}
		public System.Threading.Tasks.Task ListVersions() { return ListVersions(new System.Threading.CancellationToken()); }
		/// <summary>
		///  Lists versions of objects located in a specific bucket.
		///</summary>
		/// <remarks>
		///  The ListVersions method is used to fetch the existing versions and delete-markers of objects in a specific bucket. It is possible to configure the maximum number of objects that are to be included in the result, along with various filters, using the MaxKeys, Delimiter, Prefix, KeyMarker, and VersionIDMarker properties.
		///</remarks>
		public async System.Threading.Tasks.Task ListVersions(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			if (!disposed) await this.ListVersionsGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			await obj.ListVersionsAsync();
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.ListVersionsGuard.Release();}
		}
		public System.Threading.Tasks.Task Reset() { return Reset(new System.Threading.CancellationToken()); }
		/// <summary>
		///  Resets the state of the control.
		///</summary>
		/// <remarks>
		///  The Reset method resets the internal state of the cloud control. All property values originally set by the caller are restored to their defaults.
		///</remarks>
		public async System.Threading.Tasks.Task Reset(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// Reset serializes only with other Reset calls. A list or upload running at the same
			// time is not held back by ResetGuard.
			if (!disposed) await this.ResetGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			// Any CodecException raised here is wrapped like those from the network operations.
			await obj.ResetListingAsync();
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.ResetGuard.Release();}
		}
		public System.Threading.Tasks.Task ResetHeaders() { return ResetHeaders(new System.Threading.CancellationToken()); }
		/// <summary>
		///  Resets the collection of headers.
		///</summary>
		/// <remarks>
		///	 ResetHeaders clears the collection of HTTP headers previously set using AddCustomHeader and AddMetadata, as well as those automatically generated internally.</remarks>
		public async System.Threading.Tasks.Task ResetHeaders(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// ResetHeaders has its own guard. It does not wait for a SendCustomRequest that may be
			// using the same headers.
			if (!disposed) await this.ResetHeadersGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			await obj.ResetHeadersAsync();
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.ResetHeadersGuard.Release();}
		}
		public System.Threading.Tasks.Task SendCustomRequest(string httpMethod, string objectName, string requestBody) { return SendCustomRequest(httpMethod, objectName, requestBody, new System.Threading.CancellationToken()); }
		/// <summary>
		///  Makes an HTTP request with a custom HTTP method.
		///</summary>
		/// <param name="httpMethod">The HTTP method to be used.</param>
		/// <param name="objectName">Name of the object against which the method should be executed.</param>
		/// <param name="requestBody">String to be used as the request body.</param>
		/// <remarks>
		///  The SendCustomRequest method sends an HTTP request over the network, regardless of the previous request's state (i.e. it internally executes the [Reset method][ResetMethod] before executing the request). The request is composed of all set properties.
		///  The HTTP method to be used is set via the method parameter, while the object against which the method should be executed is set via the objectName parameter. The payload to be sent in the request's body is set as well.
		///  Additionally, any information specified using the AddCustomHeader, AddQueryParam and AddMetadata methods is also sent.
		///</remarks>
		public async System.Threading.Tasks.Task SendCustomRequest(string httpMethod, string objectName, string requestBody, System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// SendCustomRequest waits only on its own guard. The httpMethod, objectName and
			// requestBody strings are forwarded as given.
			if (!disposed) await this.SendCustomRequestGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			await obj.SendCustomRequestAsync(httpMethod, objectName, requestBody);
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.SendCustomRequestGuard.Release();}
		}
		public System.Threading.Tasks.Task SetDownloadStream(System.IO.Stream downloadStream) { return SetDownloadStream(downloadStream, new System.Threading.CancellationToken()); }
		/// <summary>
		///  Sets the output stream to be used by the API methods that return data.
		///</summary>
		/// <param name="downloadStream">The stream to download to. It must be a writable stream.</param>
		/// <remarks>
		///  The SetDownloadStream method specifies the output stream which will be used by all subsequent Get requests executed against the configured StorageAccount to store incoming data, instead of making it available via the StorageAccount's XML or CannedData output properties.
		///  Must be set before performing a request.
		///</remarks>
		public async System.Threading.Tasks.Task SetDownloadStream(System.IO.Stream downloadStream, System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// The download stream is set under its own guard. A list call already running does not
			// block it, so change streams between requests, not during them.
			if (!disposed) await this.SetDownloadStreamGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			// The call takes one Stream argument, which tells it apart from the three-argument
			// call used by UploadPart.
			await obj.AttachInputStreamAsync((CloudStorage2.ContentStream)downloadStream);
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.SetDownloadStreamGuard.Release();}
		}
		public System.Threading.Tasks.Task SetUploadStream(System.IO.Stream uploadStream) { return SetUploadStream(uploadStream, new System.Threading.CancellationToken()); }
		/// <summary>
		///  Sets the input stream to be used by the API methods that upload data.
		///</summary>
		/// <param name="uploadStream">The stream to upload from. It must be a readable stream.</param>
		/// <remarks>
		///  The SetUploadStream method specifies the input stream which will be used by all subsequent Put requests executed against the configured StorageAccount to send data to the service, instead of using the StorageAccount's CannedData property.
		///  Must be set before performing a request.
		///</remarks>
		public async System.Threading.Tasks.Task SetUploadStream(System.IO.Stream uploadStream, System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// SetUploadStream and UploadPart use separate guards, so setting the stream does not
			// wait for a part upload in progress.
			if (!disposed) await this.SetUploadStreamGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			await obj.AttachOutputStreamAsync((CloudStorage2.ContentStream)uploadStream);
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.SetUploadStreamGuard.Release();}
		}
		public System.Threading.Tasks.Task<string> StartMultipartUpload(string objectName) { return StartMultipartUpload(objectName, new System.Threading.CancellationToken()); }
		/// <summary>
		///  Starts a new multipart upload.
		///</summary>
		/// <param name="objectName">Name of the object for which the multipart upload operation is to be started.</param>
		/// <remarks>
		///  The StartMultipartUpload method initiates a multipart upload operation for an object (with the key specified in objectName) in the bucket previously set via the ResourceName property. StartMultipartUpload returns the unique identifier for this multipart upload in Value. This identifier is later used by operations that list, abort, or complete upload operations, as well as all operations that upload, or copy parts. As such, its value should be stored by the client application.
		///  This method can be used to retrieve the PreSignedURL for a MultiPart Upload
		///</remarks>
		public async System.Threading.Tasks.Task<string> StartMultipartUpload(string objectName, System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// StartMultipartUpload is the only operation here that returns a value.
			if (!disposed) await this.StartMultipartUploadGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			// The awaited result is returned from inside the try block. The finally block still
			// runs and clears the token before the caller receives the string.
			return await obj.StartMultipartUploadAsync(objectName);
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.StartMultipartUploadGuard.Release();}
		}
		public System.Threading.Tasks.Task UpdateBucketACL() { return UpdateBucketACL(new System.Threading.CancellationToken()); }
		/// <summary>
		///  Sets the access control list of a bucket.
		///</summary>
		/// <remarks>
		///  The UpdateBucketACL method uses the value of the AccessControlList property to overwrite the Access Control List of the bucket selected via the ResourceName property.
		///</remarks>
		public async System.Threading.Tasks.Task UpdateBucketACL(System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// UpdateBucketACL and UpdateObjectACL use separate guards and can run at the same time
			// on one instance.
			if (!disposed) await this.UpdateBucketACLGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			await obj.SetBucketAclAsync();
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.UpdateBucketACLGuard.Release();}
		}
		public System.Threading.Tasks.Task UpdateObjectACL(string objectName) { return UpdateObjectACL(objectName, new System.Threading.CancellationToken()); }
		/// <summary>
		///  Sets the access control list of an object.
		///</summary>
		/// <param name="objectName">Name of the object whose ACL should be updated.</param>
		/// <remarks>
		///  The UpdateObjectACL method uses the value of the AccessControlList property to overwrite the Access Control List of the object with the name specified in the objectName parameter.
		///</remarks>
		public async System.Threading.Tasks.Task UpdateObjectACL(string objectName, System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// The objectName argument is forwarded as given. The guard only serializes repeated
			// UpdateObjectACL calls.
			if (!disposed) await this.UpdateObjectACLGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			await obj.SetObjectAclAsync(objectName);
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.UpdateObjectACLGuard.Release();}
		}
		public System.Threading.Tasks.Task UploadPart(string objectName, int partNumber, string uploadId) { return UploadPart(objectName, partNumber, uploadId, new System.Threading.CancellationToken()); }
		/// <summary>
		///  Uploads a part of an object as a part of a multi-part upload operation.
		///</summary>
		/// <param name="objectName">Name of the object to upload to.</param>
		/// <param name="partNumber">The part number to use when uploading.</param>
		/// <param name="uploadId">The upload ID returned by StartMultipartUpload.</param>
		/// <remarks>
		///  The UploadPart method starts the process of uploading a part whose data are specified in the AttachmentData property via the SetUploadStream method. The part being uploaded is an object whose key is specified in the objectName property. The multipart upload is identified by uploadId parameter and the part number is specified by the partNumber parameter.
		///</remarks>
		public async System.Threading.Tasks.Task UploadPart(string objectName, int partNumber, string uploadId, System.Threading.CancellationToken cancellationToken) {
			RTKCheck();
			// Parallel UploadPart calls on one instance are serialized by this guard. To upload
			// parts concurrently, use separate component instances.
			if (!disposed) await this.UploadPartGuard.WaitAsync(cancellationToken);
			try {
			obj.UseCancellationToken(cancellationToken);
			// The partNumber is forwarded unchanged, so zero or negative values are not rejected
			// before this call.
			await obj.UploadPartAsync(objectName, partNumber, uploadId);
			}catch(CloudStorage2.CodecException ex){CheckCancelException(ex);throw new CloudStorageException(ex, "IBMStorage");}finally{obj.UseCancellationToken(System.Threading.CancellationToken.None);if (!disposed) this.UploadPartGuard.Release();}
		}
	}
}
#pragma warning restore 1591
